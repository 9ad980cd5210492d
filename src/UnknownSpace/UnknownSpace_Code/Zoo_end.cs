/// <summary>
/// Configures the finale map. It swaps to final-2.tmx once isPlanetComplete("game") is true, adds
/// two rain layers and sets noRandomMusic. It also sets a single kill objective "itsover" worth
/// 1000000. Its objectivePlanet is "game", the same name checked for the map swap.
/// </summary>
public class Zoo_end : PlanetMap
{
	public Zoo_end()
	{
		this.backgroundstring = "zoobg";
		this.mapToGenerate = "final.tmx";
		this.musicString = "planet_zoo";
		if (StatsAndModiferManager.isPlanetComplete("game"))
		{
			this.mapToGenerate = "final-2.tmx";
		}
		this.level = "finale";
		this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		this.setAtlasesToUse("Atlases/", "tileset_fate");
		this.setAtlasesToUse("Atlases/", "images_planetItems");
		this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		this.setAtlasesToUse("Backgrounds/", "humanparallax");
		this.setAtlasesToUse("Atlases/", "images_stationsitems");
		this.planetString = "planet_finale";
		this.stationString = "";
		ParallaxNode layer1 = new ParallaxNode("rain", false, true, false, 8f, 1f, false, 0f);
		layer1.setAsRain(0.001f, 0.005f, Futile.screen.height / 2f);
		this.parallaxLayers.addNodeToManager(layer1);
		// This layer repeats the first rain layer except for the fifth argument, 0.5f instead of
		// 1f; both use the same setAsRain values.
		ParallaxNode layer2 = new ParallaxNode("rain", false, true, false, 8f, 0.5f, false, 0f);
		layer2.setAsRain(0.001f, 0.005f, Futile.screen.height / 2f);
		this.parallaxLayers.addNodeToManager(layer2);
		this.noRandomMusic = true;
		this.saveString = "finale";
		this.lootList.Add("ammo");
		this.lootList.Add("ammo");
		this.lootList.Add("ammo");
		this.lootList.Add("ammo");
		this.lootList.Add("healthpack");
		this.lootList.Add("healthpack");
		this.lootList.Add("healthpack");
		this.lootList.Add("healthpack");
		this.maxObjective = 1;
		this.reward = 1000000;
		this.hasObjective = true;
		this.objectiveIsKill = "itsover";
		this.completedString = "The General Has Been Defeated";
		// "game" here is the same name passed to isPlanetComplete above when choosing the map
		// file.
		this.objectivePlanet = "game";
	}
}
