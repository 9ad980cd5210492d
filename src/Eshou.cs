/// <summary>
/// Sets up the desert level Eshou with one fixed map, its music, its atlases and its planet art.
/// The loot list holds four ammo and four healthpack entries. Unlike the other maps shown, it adds
/// no parallax layers and assigns no events here.
/// </summary>
public class Eshou : PlanetMap
{
    public Eshou()
    {
        this.backgroundstring = "eshoubg";
        this.mapToGenerate = "eshou.tmx";
        this.musicString = "OLDambient_snow";
        this.level = "eshou";
        this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        this.setAtlasesToUse("Atlases/", "tileset_desert");
        this.setAtlasesToUse("Atlases/", "images_planetItems");
        this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        this.setAtlasesToUse("Backgrounds/", "humanparallax");
        this.setAtlasesToUse("Atlases/", "images_stationsitems");
        this.planetString = "planet_desert_small";
        this.stationString = "";
        this.saveString = "eshou";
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
