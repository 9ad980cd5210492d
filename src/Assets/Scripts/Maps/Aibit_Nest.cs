/// <summary>
/// Planet map for the Aibit nest: it loads aibit_nest.tmx with the dirty M-class planet, registers
/// six atlases and one back1 parallax layer, and sets a single-kill objective on Aibit worth 15000
/// dy. Its loot list holds four ammo, four healthpacks and one drop_healthpack20.
/// </summary>
public class Aibit_Nest : PlanetMap
{
    public Aibit_Nest()
    {
        this.backgroundstring = "extalien";
        this.mapToGenerate = "aibit_nest.tmx";
        this.musicString = "planet_soundscape 4";
        this.level = "aibit_nest";
        this.planetString = "planet_mclass_dirty";
        this.stationString = "";
        this.maxObjective = 1;
        this.hasObjective = true;
        this.objectiveIsKill = "Aibit";
        // The completion text is built from reward at this point, so reward has to be assigned
        // before this line; changing reward afterwards would not reach the message.
        this.reward = 15000;
        this.completedString = "Your crew has cleared out the nest! $" + this.reward + " dy has been added to your ship";
        this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        this.setAtlasesToUse("Atlases/", "tileset_exteris");
        this.setAtlasesToUse("Atlases/", "images_planetItems");
        this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        this.setAtlasesToUse("Backgrounds/", "humanparallax");
        this.setAtlasesToUse("Atlases/", "images_stationsitems");
        this.saveString = "aibit_nest";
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
        this.lootList.Add("drop_healthpack20");
    }
}
