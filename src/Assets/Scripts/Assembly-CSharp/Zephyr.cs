/// <summary>
/// Sets up the Zephyr level with the soundscape3 music and one area from zephyr.tmx with the
/// beachbg background and no parallax layers. Its atlas list is Xiwang's, with tileset_human in
/// place of tileset_humanplanet.
/// </summary>
public class Zephyr : Level
{
    public Zephyr()
    {
        this.mapName = "zephyr";
        this.planet = "Zephyr";
        this.musicString = "planet_soundscape3";
        this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        this.setAtlasesToUse("Atlases/", "tileset_human");
        this.setAtlasesToUse("Atlases/", "images_planetItems");
        this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        this.setAtlasesToUse("Backgrounds/", "humanparallax");
        this.setAtlasesToUse("Atlases/", "images_stationsitems");
        Area area1 = new Area();
        area1.getDataForLater("Levels/", "zephyr.tmx", "beachbg", true, true);
        this.addAnArea(area1);
    }
}
