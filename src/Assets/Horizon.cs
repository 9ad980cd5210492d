/*
 * Sets up the Horizon planet level. It chooses one of two tile maps based on whether the planet is
 * complete, sets the background, music and sprite atlases, and turns on a two-step objective. It
 * also adds two star parallax layers and fills the loot pool, all through field assignments on the
 * PlanetMap base inside the constructor.
 */
using UnityEngine;

public class Horizon : PlanetMap 
{
	public Horizon()
	{
		backgroundstring = "title_stars1";
		// Once "Horizon" counts as complete, the alternate "horizon-2.tmx" layout loads instead of
		// "horizon.tmx".
		if(StatsAndModiferManager.isPlanetComplete("Horizon"))
			mapToGenerate = "horizon-2.tmx";
		else
			mapToGenerate = "horizon.tmx";
		
		musicString = "planet_horizon";
		level = "Horizon";
		setAtlasesToUse("Atlases/", "tileset_fate");
		setAtlasesToUse("Atlases/", "titlegfx");
		setAtlasesToUse("Atlases/", "images_planetItems");
		setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		setAtlasesToUse("Backgrounds/", "humanparallax");
		setAtlasesToUse("Atlases/", "images_stationsitems");
		planetString = "planet_barren_dead1";
		stationString = "starport1";
		saveString = "horizon";
		
		hasObjective = true;		
		// The objective is tracked against objectivePlanet, which has the same value as level, and
		// its target count is 2.
		maxObjective = 2;
		
		objectiveIsPL = true;
		objectivePlanet = "Horizon";
		
		this.noRandomMusic = true;

		ParallaxNode star2 = new ParallaxNode("title_stars2", false, true, true, 0.05f, 0.9f, false, 0.0f);	
		this.parallaxLayers.addNodeToManager(star2);
		
		// Built the same way as star2 except for the last argument, which is 960 instead of 0.
		ParallaxNode star3 = new ParallaxNode("title_stars3", false, true, true, 0.05f, 0.9f, false, 960.0f);	
		this.parallaxLayers.addNodeToManager(star3);
		
		// The two star layers get swapped followIndex values: star2 takes 1 and star3 takes 0.
		star2.followIndex = 1;
		star3.followIndex = 0;
		
		// The pool has ten entries: four ammo, four healthpack, then one each of drop_powerarmor
		// and drop_ar15.
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("drop_powerarmor");
		lootList.Add("drop_ar15");
		

	}
			
}
