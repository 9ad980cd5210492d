/// <summary>
/// Sets up the ice level Herafor with one fixed map. Its sound name goes into atmostring, not
/// musicString. It adds two snow backdrops and a flake rain layer whose rain setup passes
/// +height/2, where the other maps pass -(height/2) + 8. It turns on an objective with a maximum of
/// 3, adds no events, and its loot list holds a single ammo entry.
/// </summary>
public class Herafor : PlanetMap
{
    public Herafor()
    {
        this.backgroundstring = "heraforbg";
        this.mapToGenerate = "herafor.tmx";
        this.level = "herafor";
        this.atmostring = "OLDambient_snow";
        this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        this.setAtlasesToUse("Atlases/", "tileset_iceworld");
        this.setAtlasesToUse("Atlases/", "images_planetItems");
        this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        this.setAtlasesToUse("Backgrounds/", "humanparallax");
        this.setAtlasesToUse("Atlases/", "images_stationsitems");
        this.planetString = "planet_ice_bluesomewhite";
        this.stationString = "";
        this.saveString = "herafor";
        ParallaxNode parallaxNode = new ParallaxNode("snowpara2", true, false, false, 0f, 1f, true, 0f);
        this.parallaxLayers.addNodeToManager(parallaxNode);
        ParallaxNode parallaxNode2 = new ParallaxNode("snowpara1", true, false, false, 0f, 1f, true, 0f);
        this.parallaxLayers.addNodeToManager(parallaxNode2);
        ParallaxNode parallaxNode3 = new ParallaxNode("flake", false, true, false, 2f, 1f, false, 0f);
        parallaxNode3.setAsRain(0.05f, 0.2f, Futile.screen.height / 2f);
        this.parallaxLayers.addNodeToManager(parallaxNode3);
        this.hasObjective = true;
        this.maxObjective = 3;
        this.lootList.Add("ammo");
    }
}
