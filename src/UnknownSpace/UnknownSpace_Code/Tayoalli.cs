/// <summary>
/// Configures the desert Tayoalli map with background, music, tileset atlases, map file and planet
/// art. It adds two non-repeating parallax strips anchored near the bottom of the screen and a loot
/// list of four ammo and four healthpacks.
/// </summary>
public class Tayoalli : PlanetMap
{
	public Tayoalli()
	{
		this.backgroundstring = "tayoallibg";
		this.musicString = "planet_soundscape3";
		this.level = "tayoalli";
		this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		this.setAtlasesToUse("Atlases/", "tileset_desert");
		this.setAtlasesToUse("Atlases/", "images_planetItems");
		this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		this.setAtlasesToUse("Backgrounds/", "humanparallax");
		this.setAtlasesToUse("Atlases/", "images_stationsitems");
		this.mapToGenerate = "tayoalli.tmx";
		this.planetString = "planet_tayoalli";
		this.stationString = "";
		ParallaxNode layer1 = new ParallaxNode("ntparasmall", true, false, false, 0f, 1f, false, 0f);
		// startY is offset from the screen's half height: with a halfHeight of 320 this layer
		// starts at -285, 35 units above -halfHeight, and the next layer starts at -270, 50 units
		// up.
		layer1.startY = -Futile.screen.halfHeight + 35f;
		this.parallaxLayers.addNodeToManager(layer1);
		ParallaxNode layer2 = new ParallaxNode("ntparabig", true, false, false, 0f, 1f, false, 0f);
		layer2.startY = -Futile.screen.halfHeight + 50f;
		this.parallaxLayers.addNodeToManager(layer2);
		this.saveString = "tayoalli";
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
