/*
 * Sets up the Kuten planet on the exteris tileset with no parallax or events, a six-step objective
 * tracked against "Kuten", and a six-entry loot pool.
 */
using UnityEngine;

public class Kuten : PlanetMap 
{
	public Kuten()
	{
		backgroundstring = "kuten";
		mapToGenerate = "kuten.tmx";
		musicString = "";
		musicString = "planet_soundscape1";	
		level = "Kuten";
		setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		setAtlasesToUse("Atlases/", "tileset_exteris");
		setAtlasesToUse("Atlases/", "images_planetItems");
		setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		setAtlasesToUse("Backgrounds/", "humanparallax");
		setAtlasesToUse("Atlases/", "images_stationsitems");
		planetString = "planet_aclass_bluetiny";
		stationString = "";
		
		saveString = "kuten";
		hasObjective = true;
		
		// Six steps are needed, compared with 2 on Horizon.
		maxObjective = 6;
		
		objectiveIsPL = true;
		objectivePlanet = "Kuten";

		// Six entries: drop_sword, two ammo, two healthpack and drop_archer.
		lootList.Add("drop_sword");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("drop_archer");

	}
			
}
