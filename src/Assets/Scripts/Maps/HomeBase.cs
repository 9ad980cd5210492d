/*
 * Sets up the home base level entirely in its constructor. It picks fixed map, music, background,
 * planet and station names, registers the atlases to load, adds two star parallax layers, fills
 * the loot list and sets noSave and usesFoW to false.
 */
using System.Collections.Generic;
using UnityEngine;

public class HomeBase : PlanetMap
{
    public HomeBase()
        : base()
    {
        this.backgroundstring = "title_stars1";
        mapToGenerate = "homebase.tmx";
        musicString = "planet_tradeco";
        this.level = "tradeco";
        this.planetString = "planet_barren_grayscratches";
        this.stationString = "starport3";
        setAtlasesToUse("Atlases/", "tileset_homebase");
        setAtlasesToUse("Atlases/", "titlegfx");
        setAtlasesToUse("Atlases/", "images_planetItems");
        setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        setAtlasesToUse("Backgrounds/", "humanparallax");
        setAtlasesToUse("Atlases/", "images_stationsitems");

        saveString = "homebase";

        // The two star layers differ only in image name and the last argument, 0 versus 960.
        ParallaxNode p = new ParallaxNode("title_stars2", false, true, true, .05f, .9f, false, 0);
        this.parallaxLayers.addNodeToManager(p);
        ParallaxNode p2 = new ParallaxNode("title_stars3", false, true, true, .05f, .9f, false, 960);
        this.parallaxLayers.addNodeToManager(p2);
        // The followIndex values are the layers' add positions, swapped: p was added first and
        // gets 1, p2 second and gets 0.
        p.followIndex = 1;
        p2.followIndex = 0;
        noSave = true;
        // The list keeps repeats, so it ends with 6 ammo, 6 healthpack and six armor drops, 18
        // entries in all.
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
        // The list is created only when the base constructor left it null, so any NPCs already
        // there are kept.
        if (npcs == null)
        {
            npcs = new List<NPC>();
        }
        this.usesFoW = false;
    }
}
