/// <summary>
/// Sets up the Tsaaraa map with the lava tileset, its background and music, and a loot list of four
/// ammo and four healthpacks. It assigns no planetString, stationString, parallax layers or events,
/// so those keep whatever PlanetMap gives them.
/// </summary>
public class Tsaaraa : PlanetMap
{
	public Tsaaraa()
	{
		this.backgroundstring = "brandbg";
		this.mapToGenerate = "tsaaraa.tmx";
		this.musicString = "planet_soundscape2";
		this.level = "tsaaraa";
		this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		this.setAtlasesToUse("Atlases/", "tileset_lava");
		this.setAtlasesToUse("Atlases/", "images_planetItems");
		this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		this.setAtlasesToUse("Backgrounds/", "humanparallax");
		this.setAtlasesToUse("Atlases/", "images_stationsitems");
		this.saveString = "tsaaraa";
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
