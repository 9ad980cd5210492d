/*
 * Sets up the first icy pirate world on the ice tileset with the "snowybg" background.
 * Pirateice_two differs from it in map file, level and saveString.
 */
using UnityEngine;

public class Pirateice_one : PlanetMap 
{
	public Pirateice_one()
	{
		backgroundstring = "snowybg";		
		mapToGenerate = "pirateice1.tmx";
		musicString = "";
		musicString = "planet_soundscape 4";	
		level = "pirate Ice";
		planetString = "planet_barren_toxic";
		stationString = "";
		setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		setAtlasesToUse("Atlases/", "tileset_iceworld");
		setAtlasesToUse("Atlases/", "images_planetItems");
		setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		setAtlasesToUse("Backgrounds/", "humanparallax");
		setAtlasesToUse("Atlases/", "images_stationsitems");
		saveString = "pirateice_1";
		// Nine entries: four ammo, a single drop_archer and four healthpack.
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
