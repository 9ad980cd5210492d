/*
 * Barren asteroid map that reuses asteroid_4's starfield background, parallax layers and spacesuit
 * loot, and adds one text event, Rough Landing, that damages the player by 25 through its only
 * option.
 */
using System.Collections.Generic;
using UnityEngine;

public class asteroid_6 : PlanetMap
{
    public asteroid_6()
        : base()
    {
        this.backgroundstring = "title_stars1";
        mapToGenerate = "asteroid_6.tmx";
        musicString = "planet_soundscape1";
        this.level = "asteroid_6";
        this.planetString = "planet_barren_greycontinents";
        this.stationString = "";
        setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        setAtlasesToUse("Atlases/", "tileset_exteris");
        setAtlasesToUse("Atlases/", "images_planetItems");
        setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        setAtlasesToUse("Backgrounds/", "humanparallax");
        setAtlasesToUse("Atlases/", "images_stationsitems");
        ParallaxNode p = new ParallaxNode("title_stars2", false, true, true, .05f, .9f, false, 0);
        this.parallaxLayers.addNodeToManager(p);
        ParallaxNode p2 = new ParallaxNode("title_stars3", false, true, true, .05f, .9f, false, 960);
        this.parallaxLayers.addNodeToManager(p2);
        p.followIndex = 1;
        p2.followIndex = 0;
        // events is replaced with a fresh list here, so any events already in it when this line
        // runs are dropped.
        this.events = new List<CRevent>();
        CRevent cRevent = new CRevent();
        cRevent.isTextEvent = true;
        cRevent.eventTitle = "Rough Landing";
        cRevent.numberOfOptions = 1;
        cRevent.eventText = "The asteroid's surface was as jagged as it looked. We scraped the hull on the way down, dealing 25 damage to the ship.";
        cRevent.option1 = "Ouch";
        cRevent.isDamagePlayer = true;
        cRevent.BadSound();
        // With numberOfOptions 1, damagePlayerOption 1 ties the 25 damage to the single "Ouch"
        // option; amountToDamage has to match the 25 quoted in eventText.
        cRevent.damagePlayerOption = 1;
        cRevent.amountToDamage = 25;
        cRevent.eventSaveName = "ast6";
        this.events.Add(cRevent);
        saveString = "asteroidSix";
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("drop_spacesuit_head");
        lootList.Add("drop_spacesuit_chest");
        lootList.Add("drop_spacesuit_legs");
    }
}
