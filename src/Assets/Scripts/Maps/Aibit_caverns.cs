/// <summary>
/// Planet map for the main Aibit caverns, using the same background, music, planet sprite, atlases
/// and back1 parallax layer as the nest. It sets no objective, and its loot adds three wild armor
/// pieces to the usual ammo and healthpacks.
/// </summary>
public class Aibit_caverns : PlanetMap
{
    public Aibit_caverns()
    {
        this.backgroundstring = "extalien";
        this.mapToGenerate = "aibit_caverns.tmx";
        this.musicString = "planet_soundscape 4";
        this.level = "aibit_main";
        this.planetString = "planet_mclass_dirty";
        this.stationString = "";
        this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        this.setAtlasesToUse("Atlases/", "tileset_exteris");
        this.setAtlasesToUse("Atlases/", "images_planetItems");
        this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        this.setAtlasesToUse("Backgrounds/", "humanparallax");
        this.setAtlasesToUse("Atlases/", "images_stationsitems");
        this.saveString = "aibit_main";
        ParallaxNode parallaxNode = new ParallaxNode("back1", true, false, false, 0f, 1f, false, 0f);
        this.parallaxLayers.addNodeToManager(parallaxNode);

        this.lootList.Add("ammo");
        this.lootList.Add("ammo");
        this.lootList.Add("ammo");
        this.lootList.Add("ammo");
        this.lootList.Add("healthpack");
        this.lootList.Add("healthpack");
        this.lootList.Add("healthpack");
        this.lootList.Add("healthpack");
        // The head and legs entries equal the saveStrings of DROPhelmet_wildarmor and
        // DROPpants_wildarmor, so loot entries are written as drop save keys.
        this.lootList.Add("drop_wildarmor_head");
        this.lootList.Add("drop_wildarmor_chest");
        this.lootList.Add("drop_wildarmor_legs");
    }
}
