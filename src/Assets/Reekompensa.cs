/*
 * Sets up the Reekompensa planet on the toxic tileset with the "ayudarbg" background. It has no
 * parallax layers and no events, and the loot pool has eight entries.
 */
using UnityEngine;

public class Reekompensa : PlanetMap 
{
	public Reekompensa()
	{
		backgroundstring = "ayudarbg";		
		mapToGenerate = "reekompensa.tmx";
		musicString = "";
		musicString = "planet_soundscape 1";	
		level = "reekompensa";
		planetString = "planet_toxic_reekompensa";
		stationString = "";
		setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		setAtlasesToUse("Atlases/", "tileset_toxicworld");
		setAtlasesToUse("Atlases/", "images_planetItems");
		setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		setAtlasesToUse("Backgrounds/", "humanparallax");
		setAtlasesToUse("Atlases/", "images_stationsitems");
		saveString = "reekompensa";
		// Four ammo entries followed by four healthpack entries.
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
