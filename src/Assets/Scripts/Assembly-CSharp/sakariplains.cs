/// <summary>
/// Single-area Level for sakari_plains on planet Sakari, loading sakari_plains_1.tmx with the sky2
/// string and planet1_loop music. back2 is attached before addAnArea and the cloudpara pair after
/// it, so the area's manager holds back2, cloud 0f and cloud 960f in that order.
/// </summary>
public class sakariplains : Level
{
    public sakariplains()
    {
        this.mapName = "sakari_plains";
        this.planet = "Sakari";
        this.musicString = "planet1_loop";
        this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        this.setAtlasesToUse("Atlases/", "tileset_colony");
        this.setAtlasesToUse("Atlases/", "images_planetItems");
        this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        this.setAtlasesToUse("Backgrounds/", "humanparallax");
        this.setAtlasesToUse("Atlases/", "images_stationsitems");
        Area area = new Area();
        area.getDataForLater("Levels/", "sakari_plains_1.tmx", "sky2", true, true);
        ParallaxNode PL1 = new ParallaxNode("back2", true, false, false, 0f, 1f, false, 0f);
        area.parallaxLayers.addNodeToManager(PL1);
        this.addAnArea(area);
        ParallaxNode PL2 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 0f);
        area.parallaxLayers.addNodeToManager(PL2);
        ParallaxNode PL3 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 960f);
        area.parallaxLayers.addNodeToManager(PL3);
        // As in the colony levels, the two cloud nodes get crosswise followIndex values, 1 on the
        // 0f node and 0 on the 960f one.
        PL2.followIndex = 1;
        PL3.followIndex = 0;
    }
}
