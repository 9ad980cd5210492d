/// <summary>
/// Sets up the brand_settlement lava map with a single brandpara parallax node placed relative to
/// the screen height, and loot of ammo, healthpacks, a klaatu helmet and one drop_healthpack20.
/// </summary>
public class Brand_settlement : PlanetMap
{
    /// <summary>
    /// With no explicit base() call, C# still runs PlanetMap's parameterless constructor before
    /// this body.
    /// </summary>
    public Brand_settlement()
    {
        this.backgroundstring = "brandbg";
        this.mapToGenerate = "brand_settlement.tmx";
        this.musicString = "planet_brand";
        this.level = "brand_settlement";
        this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        this.setAtlasesToUse("Atlases/", "tileset_lava");
        this.setAtlasesToUse("Atlases/", "images_planetItems");
        this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        this.setAtlasesToUse("Backgrounds/", "humanparallax");
        this.setAtlasesToUse("Atlases/", "images_stationsitems");
        this.saveString = "brand_settlement";
        ParallaxNode parallaxNode = new ParallaxNode("brandpara", true, false, false, 0f, 1f, false, 0f);
        this.parallaxLayers.addNodeToManager(parallaxNode);
        // startY is 116 above minus half the screen height; for a 540-high screen that is -270 +
        // 116 = -154. It is set after the node is added.
        parallaxNode.startY = -Futile.screen.halfHeight + 116f;
        this.planetString = "planet_lava_medium";
        this.stationString = "";

        this.lootList.Add("ammo");
        this.lootList.Add("ammo");
        this.lootList.Add("ammo");
        this.lootList.Add("ammo");
        this.lootList.Add("healthpack");
        this.lootList.Add("healthpack");
        this.lootList.Add("healthpack");
        this.lootList.Add("healthpack");
        this.lootList.Add("drop_klaatuhelmet");
        this.lootList.Add("drop_healthpack20");
    }
}
