/*
 * Sets up the Sakari home level on the colony tileset with three parallax layers, a fixed backdrop
 * and two copies of a cloud strip. It disables random music and sets noCrash.
 */
using UnityEngine;

public class Sakari_Home : PlanetMap 
{
	public Sakari_Home()
	{
		backgroundstring = "sky2";
		mapToGenerate = "sakari_home.tmx";

		musicString = "planet_sakari";
		level = "sakari_home";
		
		planetString = "planet_mclass_minorcontinents";
		stationString = "";
		setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		setAtlasesToUse("Atlases/", "tileset_colony");
		setAtlasesToUse("Atlases/", "images_planetItems");
		setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		setAtlasesToUse("Backgrounds/", "humanparallax");
		setAtlasesToUse("Atlases/", "images_stationsitems");	
		saveString = "sakari_home";
		noCrash = true;
				
		ParallaxNode layer1 = new ParallaxNode("back2", true, false, false, 0.0f, 1f, true, 0.0f);	
		this.parallaxLayers.addNodeToManager(layer1);
		
		ParallaxNode clouds1 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 0.0f);	
		this.parallaxLayers.addNodeToManager(clouds1);
		
		// Identical to clouds1 except for the last argument, 960 instead of 0.
		ParallaxNode clouds2 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 960.0f);	
		this.parallaxLayers.addNodeToManager(clouds2);
		
		// clouds1 gets followIndex 2 and clouds2 gets 1, the same pairing Sakari_colonyB uses.
		clouds1.followIndex = 2;
		clouds2.followIndex = 1;
		
		
		this.noRandomMusic = true;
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
