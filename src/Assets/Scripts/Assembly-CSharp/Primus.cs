/// <summary>
/// Level that sets up the primus map: six atlas and background sheets, an item objective, six areas
/// loaded from primus_1.tmx to primus_6.tmx with their Xorder and Yorder values and parallax
/// layers, and then a shared drop list. Areas 1, 4 and 5 pass the sky2 string and each get a pair
/// of cloudpara layers, while areas 2, 3 and 6 pass an empty string. Every area except the first
/// has isVisible set to false. The drop-list loop comes last so it runs over the areas already
/// passed to addAnArea.
/// </summary>
public class Primus : Level
{
    public Primus()
    {
        this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        this.setAtlasesToUse("Atlases/", "tileset_human");
        this.setAtlasesToUse("Atlases/", "images_planetItems");
        this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        this.setAtlasesToUse("Backgrounds/", "humanparallax");
        this.setAtlasesToUse("Atlases/", "images_stationsitems");
        // getItem is set and the name and text fields are filled before hasObjective is raised.
        this.objective = new levelObjective();
        this.objective.getItem = true;
         this.objective.objectiveName = "interscaltenov1";
         this.objective.objectiveText = "Find an upgrade to your starmap";
        this.hasObjective = true;
        Area area1 = new Area();
        area1.Xorder = 0;
        area1.Yorder = 0;
        area1.getDataForLater("Levels/", "primus_1.tmx", "sky2", true, true);
        this.addAnArea(area1);
        ParallaxNode PL1 = new ParallaxNode("back2", true, false, false, 0f, 1f, false, 0f);
        PL1.x = 0f;
        // The two cloudpara layers differ only in their last argument, 0f and 960f, and their
        // followIndex values are set crosswise to 1 and 0 below.
        ParallaxNode PL2 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 0f);
        area1.parallaxLayers.addNodeToManager(PL2);
        ParallaxNode PL3 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 960f);
        area1.parallaxLayers.addNodeToManager(PL3);
        PL2.followIndex = 1;
        PL3.followIndex = 0;
        // Xorder climbs from 0 to 4 across the areas while Yorder goes 0, 1, 2 and then stays at
        // 2.
        Area area2 = new Area();
        area2.Xorder = 1;
        area2.Yorder = 1;
        area2.getDataForLater("Levels/", "primus_2.tmx", "", true, false);
        area2.isVisible = false;
        this.addAnArea(area2);
        Area area3 = new Area();
        area3.Xorder = 2;
        area3.Yorder = 2;
        area3.getDataForLater("Levels/", "primus_3.tmx", "", true, false);
        area3.isVisible = false;
        this.addAnArea(area3);
        Area area4 = new Area();
        area4.Xorder = 3;
        area4.Yorder = 2;
        area4.getDataForLater("Levels/", "primus_4.tmx", "sky2", true, true);
        area4.isVisible = false;
        this.addAnArea(area4);
        ParallaxNode PL4 = new ParallaxNode("cloudpara", false, true, true, 0.5f, 0.9f, false, 0f);
        area4.parallaxLayers.addNodeToManager(PL4);
        ParallaxNode PL5 = new ParallaxNode("cloudpara", false, true, true, 0.5f, 0.9f, false, 960f);
        area4.parallaxLayers.addNodeToManager(PL5);
        PL4.followIndex = 1;
        PL5.followIndex = 0;
        Area area5 = new Area();
        area5.Xorder = 4;
        area5.Yorder = 2;
        area5.getDataForLater("Levels/", "primus_5.tmx", "sky2", true, true);
        area5.isVisible = false;
        this.addAnArea(area5);
        ParallaxNode PL = new ParallaxNode("cloudpara", false, true, true, 0.5f, 0.9f, false, 0f);
        area5.parallaxLayers.addNodeToManager(PL);
        ParallaxNode PL_= new ParallaxNode("cloudpara", false, true, true, 0.5f, 0.9f, false, 960f);
        area5.parallaxLayers.addNodeToManager(PL_);
        Area area6 = new Area();
        area6.Xorder = 4;
        area6.Yorder = 2;
        area6.getDataForLater("Levels/", "primus_6.tmx", "", false, false);
        area6.isVisible = false;
        this.addAnArea(area6);
        this.mapName = "primus";
        // Each area in this.maps gets the same 18 entries: six ammo, six healthpack, and one each
        // of the standardarmor and spacesuit head, chest and legs pieces, so ammo and healthpack
        // each fill a third of the list.
        foreach (Area m in this.maps)
        {
            m.dropList.Add("ammo");
            m.dropList.Add("ammo");
            m.dropList.Add("ammo");
            m.dropList.Add("healthpack");
            m.dropList.Add("healthpack");
            m.dropList.Add("healthpack");
            m.dropList.Add("ammo");
            m.dropList.Add("ammo");
            m.dropList.Add("ammo");
            m.dropList.Add("healthpack");
            m.dropList.Add("healthpack");
            m.dropList.Add("healthpack");
            m.dropList.Add("drop_standardarmor_head");
            m.dropList.Add("drop_standardarmor_chest");
            m.dropList.Add("drop_standardarmor_legs");
            m.dropList.Add("drop_spacesuit_head");
            m.dropList.Add("drop_spacesuit_chest");
            m.dropList.Add("drop_spacesuit_legs");
        }
    }
}
