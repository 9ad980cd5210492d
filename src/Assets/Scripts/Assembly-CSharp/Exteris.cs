/// <summary>
/// Level with two areas loaded from exteris_1.tmx and exteris_2.tmx, both passing the extalien
/// string and two true flags. It registers six atlas and background sheets, places the areas at
/// Xorder 0 and 1 with Yorder 0 for both, and sets mapName last.
/// </summary>
public class Exteris : Level
{
    public Exteris()
    {
        this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        this.setAtlasesToUse("Atlases/", "tileset_exteris");
        this.setAtlasesToUse("Atlases/", "images_planetItems");
        this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        this.setAtlasesToUse("Backgrounds/", "humanparallax");
        this.setAtlasesToUse("Atlases/", "images_stationsitems");
        Area area = new Area();
        area.Xorder = 0;
        area.Yorder = 0;
        area.getDataForLater("Levels/", "exteris_1.tmx", "extalien", true, true);
        this.addAnArea(area);
        Area area2 = new Area();
        area2.Xorder = 1;
        area2.Yorder = 0;
        area2.getDataForLater("Levels/", "exteris_2.tmx", "extalien", true, true);
        this.addAnArea(area2);
        this.mapName = "exteris";
    }
}
