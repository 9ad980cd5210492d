/// <summary>
/// Sets up the Stadam map with its map file, background, ambient music, planet art, atlases and a
/// loot list of four ammo and four healthpacks. Unlike the Sakari maps, it adds no parallax layers
/// or events and sets usesFoW to false.
/// </summary>
public class Stadam : PlanetMap
{
	public Stadam()
	{
		this.backgroundstring = "stadambg";
		this.mapToGenerate = "stadam.tmx";
		this.musicString = "planet_soundscape3";
		this.level = "stadam";
		this.planetString = "planet_mclass_browncloud";
		this.stationString = "";
		this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		this.setAtlasesToUse("Atlases/", "tileset_colony");
		this.setAtlasesToUse("Atlases/", "images_planetItems");
		this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		this.setAtlasesToUse("Backgrounds/", "humanparallax");
		this.setAtlasesToUse("Atlases/", "images_stationsitems");
		this.usesFoW = false;
		this.saveString = "stadam";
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
