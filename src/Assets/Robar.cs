/*
 * Sets up the Robar planet on the exteris tileset with its own background, no parallax and no
 * events.
 */
using UnityEngine;

public class Robar : PlanetMap 
{
	public Robar()
	{
		backgroundstring = "robarbg";		
		mapToGenerate = "robar.tmx";
		musicString = "planet_soundscape2";
		level = "robar";
		
		setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		setAtlasesToUse("Atlases/", "tileset_exteris");
		setAtlasesToUse("Atlases/", "images_planetItems");
		setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		setAtlasesToUse("Backgrounds/", "humanparallax");
		setAtlasesToUse("Atlases/", "images_stationsitems");
		// saveString is "pixcoin", which differs from both the map name and the level value.
		saveString = "pixcoin";	
		planetString = "planet_barreny_tino";	
		stationString = "";
		// Eight entries: four ammo, four healthpack.
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
				
	}
			
}
