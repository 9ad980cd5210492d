/*
 * Sets up the ayudar level in its constructor: a fixed map file, music, toxic planet art, the
 * atlas list, two smoke parallax layers and a loot list. Unlike the station maps, it leaves noSave
 * and usesFoW as PlanetMap sets them.
 */
using UnityEngine;

public class ayudar : PlanetMap
{
    public ayudar()
        : base()
    {
        this.backgroundstring = "ayudarbg";
        mapToGenerate = "ayudar.tmx";
        musicString = "";
        musicString = "planet_soundscape 4";
        this.level = "ayudar";
        this.planetString = "planet_barren_toxic";
        this.stationString = "";
        setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        setAtlasesToUse("Atlases/", "tileset_toxicworld");
        setAtlasesToUse("Atlases/", "images_planetItems");
        setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        setAtlasesToUse("Backgrounds/", "humanparallax");
        setAtlasesToUse("Atlases/", "images_stationsitems");

        // The two smoke layers differ only in the last argument, 0 versus 960. Their followIndex
        // values are set below, after both layers are added.
        ParallaxNode p0 = new ParallaxNode("ottsmoke", false, true, true, .2f, .9f, false, 0);

        this.parallaxLayers.addNodeToManager(p0);



        ParallaxNode p = new ParallaxNode("ottsmoke", false, true, true, .2f, .9f, false, 960);
        this.parallaxLayers.addNodeToManager(p);
        // p0 was added first and gets followIndex 1; p was added second and gets 0.
        p0.followIndex = 1;
        p.followIndex = 0;

        saveString = "ayudar";

        // Nine entries: 4 ammo, one drop_archer and 4 healthpack.
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("drop_archer");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
    }
}
