/// <summary>
/// Sets up a Sakari map that has no events. It sets the map file, music, planet and background
/// names, atlases, the same three parallax layers as the other Sakari maps, a save name, and a loot
/// list of only ammo and healthpacks, four of each. It also sets usesFoW to false, which the other
/// Sakari maps leave at the base value.
/// </summary>
public class Sakari_home2 : PlanetMap
{
	public Sakari_home2()
	{
		this.backgroundstring = "sky2";
		this.mapToGenerate = "sakari_home2.tmx";
		this.musicString = "planet_sakari-sad";
		this.level = "sakari_home";
		this.planetString = "planet_mclass_minorcontinents";
		this.stationString = "";
		this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		this.setAtlasesToUse("Atlases/", "tileset_colony");
		this.setAtlasesToUse("Atlases/", "images_planetItems");
		this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		this.setAtlasesToUse("Backgrounds/", "humanparallax");
		this.setAtlasesToUse("Atlases/", "images_stationsitems");
		// The parallax setup matches Sakari_coloyA and Sakari_plains argument for argument,
		// including the 960f offset on the third layer and the 2 and 1 followIndex pair.
		ParallaxNode layer1 = new ParallaxNode("back2", true, false, false, 0f, 1f, true, 0f);
		this.parallaxLayers.addNodeToManager(layer1);
		ParallaxNode layer2 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 0f);
		this.parallaxLayers.addNodeToManager(layer2);
		ParallaxNode layer3 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 960f);
		this.parallaxLayers.addNodeToManager(layer3);
		layer2.followIndex = 2;
		layer3.followIndex = 1;
		this.saveString = "sakari_home2";
		this.usesFoW = false;
		this.lootList.Add("ammo");
		this.lootList.Add("ammo");
		this.lootList.Add("ammo");
		this.lootList.Add("ammo");
		this.lootList.Add("healthpack");
		this.lootList.Add("healthpack");
		this.lootList.Add("healthpack");
		this.lootList.Add("healthpack");
	}
}
