/*
 * Sets up the ongmon station level in its constructor. It uses a fixed map file, music, lava
 * planet and starport art, and the atlas list, sets saveString, usesFoW and noSave, adds two star
 * parallax layers and fills an 18-entry loot list.
 */
using UnityEngine;

public class station_ongmon : PlanetMap
{
    public station_ongmon()
        : base()
    {
        this.backgroundstring = "title_stars1";
        mapToGenerate = "station_ongmon.tmx";
        musicString = "planet_soundscape 4";
        this.level = "ongmon";
        setAtlasesToUse("Atlases/", "tileset_kurshaship");
        setAtlasesToUse("Atlases/", "titlegfx");
        setAtlasesToUse("Atlases/", "images_planetItems");
        setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        setAtlasesToUse("Backgrounds/", "humanparallax");
        setAtlasesToUse("Atlases/", "images_stationsitems");
        this.planetString = "planet_lava_smallcontinents";
        this.stationString = "starport6";
        this.saveString = "station_ongmon";
        this.usesFoW = false;
        // The two star layers differ only in image name and the last argument, 0 versus 960.
        ParallaxNode p = new ParallaxNode("title_stars2", false, true, true, .05f, .9f, false, 0);
        this.parallaxLayers.addNodeToManager(p);
        ParallaxNode p2 = new ParallaxNode("title_stars3", false, true, true, .05f, .9f, false, 960);
        this.parallaxLayers.addNodeToManager(p2);
        // p was added first and gets followIndex 1; p2 was added second and gets 0.
        p.followIndex = 1;
        p2.followIndex = 0;
        noSave = true;
        // The list keeps repeats: 6 ammo, 6 healthpack, then three standardarmor and three
        // spacesuit drops, 18 entries in all.
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("drop_standardarmor_head");
        lootList.Add("drop_standardarmor_chest");
        lootList.Add("drop_standardarmor_legs");
        lootList.Add("drop_spacesuit_head");
        lootList.Add("drop_spacesuit_chest");
        lootList.Add("drop_spacesuit_legs");
    }
}
