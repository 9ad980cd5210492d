/// <summary>
/// Sets up the Zephyr island map with atlases for the human tileset, music, planet and beach
/// background names, the map file, a save name and a loot list. The loot holds four ammo, four
/// healthpacks, a three-piece spacesuit set and one archer drop; there are no parallax layers or
/// events.
/// </summary>
public class Zephyr_colony : PlanetMap
{
	public Zephyr_colony()
	{
		this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		this.setAtlasesToUse("Atlases/", "tileset_human");
		this.setAtlasesToUse("Atlases/", "images_planetItems");
		this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		this.setAtlasesToUse("Backgrounds/", "humanparallax");
		this.setAtlasesToUse("Atlases/", "images_stationsitems");
		this.musicString = "planet_soundscape3";
		this.level = "zephyr";
		this.planetString = "planet_mclass_smallisland";
		this.stationString = "";
		this.backgroundstring = "beachbg";
		this.mapToGenerate = "zephyr.tmx";
		this.lootList.Add("ammo");
		this.lootList.Add("ammo");
		this.lootList.Add("ammo");
		this.lootList.Add("ammo");
		this.lootList.Add("healthpack");
		this.lootList.Add("healthpack");
		this.lootList.Add("healthpack");
		this.lootList.Add("healthpack");
		this.saveString = "zephyr";
		this.lootList.Add("drop_spacesuit_head");
		this.lootList.Add("drop_spacesuit_chest");
		this.lootList.Add("drop_spacesuit_legs");
		this.lootList.Add("drop_archer");
	}
}
