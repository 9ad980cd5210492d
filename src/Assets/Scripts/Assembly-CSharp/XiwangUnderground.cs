/// <summary>
/// Sets up the Xiwang underground as a level of its own. It has the same planet, music and atlas
/// list as Xiwang, but only one area: the underground map, with an empty background string and just
/// the back1 parallax layer.
/// </summary>
public class XiwangUnderground : Level
{
    public XiwangUnderground()
    {
        this.mapName = "xiwang_underground";
        this.planet = "Xiwang";
        this.musicString = "planet_xiwang";
        this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        this.setAtlasesToUse("Atlases/", "tileset_humanplanet");
        this.setAtlasesToUse("Atlases/", "images_planetItems");
        this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        this.setAtlasesToUse("Backgrounds/", "humanparallax");
        this.setAtlasesToUse("Atlases/", "images_stationsitems");
        Area area1 = new Area();
        area1.getDataForLater("Levels/", "xiwang_undergound.tmx", "", true, true);
        ParallaxNode PL1 = new ParallaxNode("back1", true, false, false, 0f, 1f, false, 0f);
        area1.parallaxLayers.addNodeToManager(PL1);
        this.addAnArea(area1);
    }
}
