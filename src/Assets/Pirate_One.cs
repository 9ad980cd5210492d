/*
 * Sets up the first pirate world on the toxic tileset with the "ayudarbg" background and the
 * "ayudar" level value. Pirate_Two differs from it only in map file and saveString.
 */
using UnityEngine;

public class Pirate_One : PlanetMap 
{
	public Pirate_One()
	{
		backgroundstring = "ayudarbg";		
		mapToGenerate = "pirateworld1.tmx";
		musicString = "";
		musicString = "planet_soundscape 4";	
		level = "ayudar";
		planetString = "planet_barren_trenzalore";
		stationString = "";
		setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		setAtlasesToUse("Atlases/", "tileset_toxicworld");
		setAtlasesToUse("Atlases/", "images_planetItems");
		setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		setAtlasesToUse("Backgrounds/", "humanparallax");
		setAtlasesToUse("Atlases/", "images_stationsitems");	
		saveString = "pirate_1";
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
