/// <summary>
/// Sets up the Xiwang planet level with its music and six atlases; Level keys atlases by file name,
/// so a repeated name would be skipped. It builds two areas. The overworld uses the sky1
/// background, two fog layers that differ only in a last argument of 0 versus 960 and get
/// followIndex 1 and 0 (the reverse of their add order), and a back1 layer. The underground area is
/// added hidden.
/// </summary>
public class Xiwang : Level
{
    public Xiwang()
    {
        this.mapName = "xiwang";
        this.planet = "Xiwang";
        this.musicString = "planet_xiwang";
        this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        this.setAtlasesToUse("Atlases/", "tileset_humanplanet");
        this.setAtlasesToUse("Atlases/", "images_planetItems");
        this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        this.setAtlasesToUse("Backgrounds/", "humanparallax");
        this.setAtlasesToUse("Atlases/", "images_stationsitems");
        Area area1 = new Area();
        area1.getDataForLater("Levels/", "xiwang_overworld.tmx", "sky1", true, true);
        ParallaxNode PL1 = new ParallaxNode("fogpara", false, true, true, 0.2f, 0.9f, false, 0f);
        area1.parallaxLayers.addNodeToManager(PL1);
        ParallaxNode PL2 = new ParallaxNode("fogpara", false, true, true, 0.2f, 0.9f, false, 960f);
        area1.parallaxLayers.addNodeToManager(PL2);
        PL1.followIndex = 1;
        PL2.followIndex = 0;
        ParallaxNode PL3 = new ParallaxNode("back1", true, false, false, 0f, 1f, false, 0f);
        area1.parallaxLayers.addNodeToManager(PL3);
        this.addAnArea(area1);
        Area area2 = new Area();
        area2.getDataForLater("Levels/", "xiwang_undergound.tmx", "", true, true);
        area2.isVisible = false;
        this.addAnArea(area2);
    }
}
