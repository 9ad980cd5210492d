/*
 * Sets up the second icy pirate world. It matches Pirateice_one except for "pirateice2.tmx", the
 * level "Pirate Ice 2" and the "pirateice_2" saveString.
 */
using UnityEngine;

public class Pirateice_two : PlanetMap 
{
	public Pirateice_two()
	{
		backgroundstring = "snowybg";		
		mapToGenerate = "pirateice2.tmx";
		musicString = "";
		musicString = "planet_soundscape 4";	
		level = "Pirate Ice 2";
		planetString = "planet_barren_toxic";
		stationString = "";
		setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		setAtlasesToUse("Atlases/", "tileset_iceworld");
		setAtlasesToUse("Atlases/", "images_planetItems");
		setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		setAtlasesToUse("Backgrounds/", "humanparallax");
		setAtlasesToUse("Atlases/", "images_stationsitems");
		saveString = "pirateice_2";
		// Nine entries: four ammo, one drop_archer, four healthpack.
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("drop_archer");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
					
	}
			
}
