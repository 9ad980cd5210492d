/*
 * Sets up the ott_trenches level in its constructor. It chooses a map file by whether planet "Ott"
 * is complete and adds two smoke layers pinned near the bottom of the screen. It fills the same
 * 30-entry loot list as the other Ott maps and replaces events with two text events identical to
 * theirs.
 */
using System.Collections.Generic;
using UnityEngine;

public class ott_trenches : PlanetMap
{
    public ott_trenches()
        : base()
    {
        this.backgroundstring = "ottbg";
        musicString = "planet_ott";
        // If "Ott" is complete the map is ott_trenches-2.tmx, otherwise ott_trenches.tmx.
        if (StatsAndModiferManager.isPlanetComplete("Ott"))
        {
            mapToGenerate = "ott_trenches-2.tmx";
        }
        else
        {
            mapToGenerate = "ott_trenches.tmx";
        }
        level = "ott_trenches";
        setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        setAtlasesToUse("Atlases/", "tileset_war");
        setAtlasesToUse("Atlases/", "images_planetItems");
        setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        setAtlasesToUse("Backgrounds/", "humanparallax");
        setAtlasesToUse("Atlases/", "images_stationsitems");

        ParallaxNode p0 = new ParallaxNode("ottsmoke", false, true, true, .2f, .2f, false, 0);
        ParallaxNode p = new ParallaxNode("ottsmoke", false, true, true, .2f, .2f, false, 960);
        this.parallaxLayers.addNodeToManager(p0);
        this.parallaxLayers.addNodeToManager(p);

        // The layers sit 138 above the bottom edge. For a 640-high screen, -320 + 138 = -182.
        p0.y = -Futile.screen.halfHeight + 138;
        p.y = p0.y;
        p0.startY = -Futile.screen.halfHeight + 138;
        // p.startY reads p0.y, so it must follow the assignment to p0.y above.
        p.startY = p0.y;
        // p0 was added first and gets followIndex 1; p was added second and gets 0.
        p0.followIndex = 1;
        p.followIndex = 0;


        planetString = "planet_mclass_war";
        stationString = "";
        saveString = "ott_trenches";

        // Three groups, each of 4 ammo and 4 healthpack, each followed by a drop_rocketlauncher.
        // Then come drop_mechsuit and two drop_healthpack20, for 30 entries.
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");

        lootList.Add("drop_rocketlauncher");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");

        lootList.Add("drop_rocketlauncher");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");

        lootList.Add("drop_rocketlauncher");
        lootList.Add("drop_mechsuit");

        lootList.Add("drop_healthpack20");
        lootList.Add("drop_healthpack20");

        // A new list replaces the base events, leaving only the two events built here.
        events = new List<CRevent>();
        CRevent war1 = new CRevent();
        war1.isTextEvent = true;
        war1.eventTitle = "War Treasure";
        war1.eventSaveName = "wartreasure";
        // Options count from 1: leaveOPtion 2 points to "Leave it" and moneyOption 1 points to
        // "Take it".
        war1.numberOfOptions = 2;
        war1.eventText = "The planet is full of lost treasures. The spoils of conflicts long forgotten. The problem? It has long been a tactic of the Old Empire to place traps underneath treasure to get rid of greedy enemies. This treasure could be valuable, or it could blow up?";
        war1.option1 = "Take it";
        war1.option2 = "Leave it";
        war1.isLeave = true;
        war1.leaveOPtion = 2;
        war1.eventAnimation = "treasure";
        war1.isGetMoney = true;
        war1.moneyOption = 1;
        // amountToDamage holds 5000, the same sum named in afterText1. Change them together.
        war1.amountToDamage = 5000;
        this.events.Add(war1);
        war1.afterText1 = "We've looted a bounty of Dynium pennies. It was worth $5000dy! (Press anywhere to continue).";
        war1.afterText2 = "The coins and relics glimmer menacingly. Their gold is simply a web of lies (Press anywhere to continue).";

        // damagePlayerOption 1 points to "Disarm It" and leaveOPtion 2 points to "Carefully ignore
        // it".
        CRevent war2 = new CRevent();
        war2.isTextEvent = true;
        war2.eventSaveName = "oldnuke";
        war2.eventTitle = "Old Nuke";
        war2.numberOfOptions = 2;
        war2.eventAnimation = "oldnuke";
        war2.eventText = "The nuclear weapons the humans used while in servitude to the Old Empire were some of the most dangerous and powerful weapons of their time. Precisions missiles could simply turn a building in a radioactive heap, or death missiles could wipe out cities. This one seems to have been lodged against some webs, and will explode. Shall we attempt to disarm it?";
        war2.option1 = "Disarm It";
        war2.option2 = "Carefully ignore it";
        war2.isLeave = true;
        war2.isDamagePlayer = true;
        war2.leaveOPtion = 2;
        war2.damagePlayerOption = 1;
        war2.isNOthing = true;
        // The 100 here is the damage figure afterText1 states. Keep them equal.
        war2.amountToDamage = 100;
        war2.afterText1 = "I don't know why we decided to try and disarm it, no one is an explosives expert. The missile as a precision missle dealing 100 damage to our ship.(Press anywhere to continue).";
        war2.afterText2 = "The webs holding the bomb up seem a bit flimsy (Press anywhere to continue).";
        this.events.Add(war2);
    }
}
