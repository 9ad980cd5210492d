/// <summary>
/// Level for sakari_colony_a on planet Sakari with planet1_loop music, using the tileset_colony
/// sheet among its six atlases. Five areas load sakari_colonya_1.tmx through sakari_colonya_5.tmx,
/// all with the sky2 string and two true flags. Areas 1, 2 and 5 each get the same three parallax
/// layers, a back2 layer and a cloudpara pair, while areas 3 and 4 get none. Nothing here sets
/// Xorder, Yorder or isVisible.
/// </summary>
public class sakaricolonya : Level
{
    public sakaricolonya()
    {
        this.mapName = "sakari_colony_a";
        this.planet = "Sakari";
        this.musicString = "planet1_loop";
        this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        this.setAtlasesToUse("Atlases/", "tileset_colony");
        this.setAtlasesToUse("Atlases/", "images_planetItems");
        this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        this.setAtlasesToUse("Backgrounds/", "humanparallax");
        this.setAtlasesToUse("Atlases/", "images_stationsitems");
        Area area1 = new Area();
        area1.getDataForLater("Levels/", "sakari_colonya_1.tmx", "sky2", true, true);
        this.addAnArea(area1);
        // Layers go into the area's manager in the order back2, cloud at 0f, cloud at 960f; the
        // two cloud nodes differ only in that last argument.
        ParallaxNode PL1 = new ParallaxNode("back2", true, false, false, 0f, 1f, false, 0f);
        area1.parallaxLayers.addNodeToManager(PL1);
        ParallaxNode PL2 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 0f);
        area1.parallaxLayers.addNodeToManager(PL2);
        ParallaxNode PL3 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 960f);
        area1.parallaxLayers.addNodeToManager(PL3);
        // followIndex is set crosswise, 1 on the 0f node and 0 on the 960f node, and the same
        // pattern repeats for areas 2 and 5.
        PL2.followIndex = 1;
        PL3.followIndex = 0;
        Area area2 = new Area();
        area2.getDataForLater("Levels/", "sakari_colonya_2.tmx", "sky2", true, true);
        this.addAnArea(area2);
        ParallaxNode PL4 = new ParallaxNode("back2", true, false, false, 0f, 1f, false, 0f);
        area2.parallaxLayers.addNodeToManager(PL4);
        ParallaxNode PL5 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 0f);
        area2.parallaxLayers.addNodeToManager(PL5);
        ParallaxNode PL6 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 960f);
        area2.parallaxLayers.addNodeToManager(PL6);
        PL5.followIndex = 1;
        PL6.followIndex = 0;
        // Areas 3 and 4 are added with no parallax nodes of their own.
        Area area3 = new Area();
        area3.getDataForLater("Levels/", "sakari_colonya_3.tmx", "sky2", true, true);
        this.addAnArea(area3);
        Area area4 = new Area();
        area4.getDataForLater("Levels/", "sakari_colonya_4.tmx", "sky2", true, true);
        this.addAnArea(area4);
        Area area5 = new Area();
        area5.getDataForLater("Levels/", "sakari_colonya_5.tmx", "sky2", true, true);
        this.addAnArea(area5);
        ParallaxNode PL7 = new ParallaxNode("back2", true, false, false, 0f, 1f, false, 0f);
        area5.parallaxLayers.addNodeToManager(PL7);
        ParallaxNode PL8 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 0f);
        area5.parallaxLayers.addNodeToManager(PL8);
        ParallaxNode PL9 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 960f);
        area5.parallaxLayers.addNodeToManager(PL9);
        PL8.followIndex = 1;
        PL9.followIndex = 0;
    }
}
