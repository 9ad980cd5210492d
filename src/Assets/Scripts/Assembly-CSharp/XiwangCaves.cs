/// <summary>
/// Level for the xiwang_hills map on planet Xiwang with human_ambient music, built from nine areas
/// loaded from xiwang_caves_1.tmx through xiwang_caves_9.tmx. Only the first area passes the sky1
/// string; the rest pass an empty string. Parallax is attached to areas 1, 5 and 8: area1 gets a
/// fogpara pair plus back1, and areas 5 and 8 get back1 alone. No Xorder or Yorder is assigned to
/// any area here.
/// </summary>
public class XiwangCaves : Level
{
    public XiwangCaves()
    {
        this.mapName = "xiwang_hills";
        this.planet = "Xiwang";
        this.musicString = "human_ambient";
        this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        this.setAtlasesToUse("Atlases/", "tileset_human");
        this.setAtlasesToUse("Atlases/", "images_planetItems");
        this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        this.setAtlasesToUse("Backgrounds/", "humanparallax");
        this.setAtlasesToUse("Atlases/", "images_stationsitems");
        Area area1 = new Area();
        area1.getDataForLater("Levels/", "xiwang_caves_1.tmx", "sky1", true, true);
        // The fogpara pair is identical except for the last argument, 0f versus 960f, and the
        // followIndex values are set crosswise to 1 and 0.
        ParallaxNode PL1 = new ParallaxNode("fogpara", false, true, true, 0.2f, 0.9f, false, 0f);
        area1.parallaxLayers.addNodeToManager(PL1);
        ParallaxNode PL2 = new ParallaxNode("fogpara", false, true, true, 0.2f, 0.9f, false, 960f);
        area1.parallaxLayers.addNodeToManager(PL2);
        PL1.followIndex = 1;
        PL2.followIndex = 0;
        this.addAnArea(area1);
        // back1 is added to area1 after addAnArea, so area1's layer order is fog, fog, back1.
        ParallaxNode PL3 = new ParallaxNode("back1", true, false, false, 0f, 1f, false, 0f);
        area1.parallaxLayers.addNodeToManager(PL3);
        // Areas 2 to 9 share the same call shape and differ only in their tmx file.
        Area area2 = new Area();
        area2.getDataForLater("Levels/", "xiwang_caves_2.tmx", "", true, true);
        this.addAnArea(area2);
        Area area3 = new Area();
        area3.getDataForLater("Levels/", "xiwang_caves_3.tmx", "", true, true);
        this.addAnArea(area3);
        Area area4 = new Area();
        area4.getDataForLater("Levels/", "xiwang_caves_4.tmx", "", true, true);
        this.addAnArea(area4);
        Area area5 = new Area();
        area5.getDataForLater("Levels/", "xiwang_caves_5.tmx", "", true, true);
        this.addAnArea(area5);
        ParallaxNode PL4 = new ParallaxNode("back1", true, false, false, 0f, 1f, false, 0f);
        area5.parallaxLayers.addNodeToManager(PL4);
        Area area6 = new Area();
        area6.getDataForLater("Levels/", "xiwang_caves_6.tmx", "", true, true);
        this.addAnArea(area6);
        Area area7 = new Area();
        area7.getDataForLater("Levels/", "xiwang_caves_7.tmx", "", true, true);
        this.addAnArea(area7);
        Area area8 = new Area();
        area8.getDataForLater("Levels/", "xiwang_caves_8.tmx", "", true, true);
        this.addAnArea(area8);
        ParallaxNode PL5 = new ParallaxNode("back1", true, false, false, 0f, 1f, false, 0f);
        area8.parallaxLayers.addNodeToManager(PL5);
        Area area9 = new Area();
        area9.getDataForLater("Levels/", "xiwang_caves_9.tmx", "", true, true);
        this.addAnArea(area9);
    }
}
