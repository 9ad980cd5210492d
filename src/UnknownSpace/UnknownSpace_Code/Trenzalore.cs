/// <summary>
/// Configures the snowy Trenzalore map with an ambient track in atmostring, two static snow
/// parallax layers and a falling-flake layer. It marks the map as an objective map with
/// maxObjective 3 and sets noSave. Its saveString is "tutorialLevel" rather than the map's own
/// name, and its loot list holds a single ammo entry.
/// </summary>
public class Trenzalore : PlanetMap
{
	public Trenzalore()
	{
		this.backgroundstring = "snowybg";
		this.mapToGenerate = "trenzalore.tmx";
		this.musicString = "planet_trenzalore";
		this.level = "trenzalore";
		this.atmostring = "OLDambient_snow";
		this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		this.setAtlasesToUse("Atlases/", "tileset_iceworld");
		this.setAtlasesToUse("Atlases/", "images_planetItems");
		this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		this.setAtlasesToUse("Backgrounds/", "humanparallax");
		this.setAtlasesToUse("Atlases/", "images_stationsitems");
		this.saveString = "tutorialLevel";
		this.planetString = "planet_barren_trenzalore";
		this.stationString = "";
		ParallaxNode layer1 = new ParallaxNode("snowpara2", true, false, false, 0f, 1f, true, 0f);
		this.parallaxLayers.addNodeToManager(layer1);
		ParallaxNode layer2 = new ParallaxNode("snowpara1", true, false, false, 0f, 1f, true, 0f);
		this.parallaxLayers.addNodeToManager(layer2);
		ParallaxNode layer3 = new ParallaxNode("flake", false, true, false, 0.5f, 1f, false, 0f);
		// The third argument is half the screen height, for example 320 on a 640-tall screen; Ulu
		// passes the negative of this plus 8 instead.
		layer3.setAsRain(1f, 3f, Futile.screen.height / 2f);
		this.parallaxLayers.addNodeToManager(layer3);
		this.noSave = true;
		this.hasObjective = true;
		this.maxObjective = 3;
		this.lootList.Add("ammo");
	}
}
