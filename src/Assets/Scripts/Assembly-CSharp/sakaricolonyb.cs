/// <summary>
/// Level for sakari_colony_b on planet Sakari, set up the same way as sakari_colony_a but with
/// seven areas loaded from sakari_colonyb_1.tmx through sakari_colonyb_7.tmx. All seven pass the
/// sky2 string and two true flags, and the level shares planet1_loop music and six atlas sheets
/// including tileset_colony. Areas 1, 2, 3 and 6 get a back2 layer followed by a cloudpara pair,
/// while areas 4, 5 and 7 get no parallax layers.
/// </summary>
public class sakaricolonyb : Level
{
    public sakaricolonyb()
    {
        this.mapName = "sakari_colony_b";
        this.planet = "Sakari";
        this.musicString = "planet1_loop";
        this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        this.setAtlasesToUse("Atlases/", "tileset_colony");
        this.setAtlasesToUse("Atlases/", "images_planetItems");
        this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        this.setAtlasesToUse("Backgrounds/", "humanparallax");
        this.setAtlasesToUse("Atlases/", "images_stationsitems");
        Area area1 = new Area();
        area1.getDataForLater("Levels/", "sakari_colonyb_1.tmx", "sky2", true, true);
        this.addAnArea(area1);
        // Each layered area repeats the same three adds, back2 first and then cloudpara at 0f and
        // at 960f, so the manager holds them in that order.
        ParallaxNode PL1 = new ParallaxNode("back2", true, false, false, 0f, 1f, false, 0f);
        area1.parallaxLayers.addNodeToManager(PL1);
        ParallaxNode PL2 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 0f);
        area1.parallaxLayers.addNodeToManager(PL2);
        ParallaxNode PL3 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 960f);
        area1.parallaxLayers.addNodeToManager(PL3);
        // The 0f cloud node gets followIndex 1 and the 960f node gets 0, a crosswise pairing kept
        // in every layered area.
        PL2.followIndex = 1;
        PL3.followIndex = 0;
        Area area2 = new Area();
        area2.getDataForLater("Levels/", "sakari_colonyb_2.tmx", "sky2", true, true);
        this.addAnArea(area2);
        ParallaxNode PL4 = new ParallaxNode("back2", true, false, false, 0f, 1f, false, 0f);
        area2.parallaxLayers.addNodeToManager(PL4);
        ParallaxNode PL5 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 0f);
        area2.parallaxLayers.addNodeToManager(PL5);
        ParallaxNode PL6 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 960f);
        area2.parallaxLayers.addNodeToManager(PL6);
        PL5.followIndex = 1;
        PL6.followIndex = 0;
        // area3 gets the full layer set, unlike sakari_colony_a, where the third area has none.
        Area area3 = new Area();
        area3.getDataForLater("Levels/", "sakari_colonyb_3.tmx", "sky2", true, true);
        this.addAnArea(area3);
        ParallaxNode PL7 = new ParallaxNode("back2", true, false, false, 0f, 1f, false, 0f);
        area3.parallaxLayers.addNodeToManager(PL7);
        ParallaxNode PL8 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 0f);
        area3.parallaxLayers.addNodeToManager(PL8);
        ParallaxNode PL9 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 960f);
        area3.parallaxLayers.addNodeToManager(PL9);
        PL8.followIndex = 1;
        PL9.followIndex = 0;
        // Areas 4 and 5 are added bare; layers resume on area6.
        Area area4 = new Area();
        area4.getDataForLater("Levels/", "sakari_colonyb_4.tmx", "sky2", true, true);
        this.addAnArea(area4);
        Area area5 = new Area();
        area5.getDataForLater("Levels/", "sakari_colonyb_5.tmx", "sky2", true, true);
        this.addAnArea(area5);
        Area area6 = new Area();
        area6.getDataForLater("Levels/", "sakari_colonyb_6.tmx", "sky2", true, true);
        this.addAnArea(area6);
        ParallaxNode PL10 = new ParallaxNode("back2", true, false, false, 0f, 1f, false, 0f);
        area6.parallaxLayers.addNodeToManager(PL10);
        ParallaxNode PL11 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 0f);
        area6.parallaxLayers.addNodeToManager(PL11);
        ParallaxNode PL12 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 960f);
        area6.parallaxLayers.addNodeToManager(PL12);
        PL11.followIndex = 1;
        PL12.followIndex = 0;
        // area7 closes the list with no parallax nodes and no further settings.
        Area area7 = new Area();
        area7.getDataForLater("Levels/", "sakari_colonyb_7.tmx", "sky2", true, true);
        this.addAnArea(area7);
    }
}
