/*
 * Builds the Cylus hills level in its constructor. It chooses the map variant by whether the Cylus
 * planet is marked complete, then registers atlases. It stacks a static backdrop and a blinking
 * rain layer, and adds two two-option text events and a loot list. The two events use the save
 * names cy1 and cy2, the same ones Cylus_temple gives its matching events, and option 2 of each is
 * the leave choice.
 */
using System.Collections.Generic;

public class Cylus_hills : PlanetMap
{
    public Cylus_hills()
    {
        this.backgroundstring = "extalien";
        // An incomplete planet loads cylus_hills.tmx; once isPlanetComplete("Cylus") returns true
        // the -2 variant is used instead.
        if (!StatsAndModiferManager.isPlanetComplete("Cylus"))
        {
            this.mapToGenerate = "cylus_hills.tmx";
        }
        else
        {
            this.mapToGenerate = "cylus_hills-2.tmx";
        }
        this.musicString = "planet_cylus";
        this.level = "cylus_hills";
        this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        this.setAtlasesToUse("Atlases/", "tileset_exteris");
        this.setAtlasesToUse("Atlases/", "images_planetItems");
        this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        this.setAtlasesToUse("Backgrounds/", "humanparallax");
        this.setAtlasesToUse("Atlases/", "images_stationsitems");
        this.saveString = "cylus_hills";
        ParallaxNode parallaxNode = new ParallaxNode("extpara", true, false, false, 0f, 1f, true, 0f);
        this.parallaxLayers.addNodeToManager(parallaxNode);
        this.planetString = "planet_aclass_bluelandmass";
        this.stationString = "";
        // The glob layer drifts at -0.3 and is set to fall as rain. Its third rain value sits 8
        // units above the bottom: with a screen height of 640 that is -320 + 8 = -312.
        ParallaxNode parallaxNode2 = new ParallaxNode("glob", false, true, false, -0.3f, 1f, false, 0f);
        parallaxNode2.setAsRain(1.5f, 4.6f, -(Futile.screen.height / 2f) + 8f);
        parallaxNode2.setAsBlink(0.005f);
        this.parallaxLayers.addNodeToManager(parallaxNode2);

        this.events = new List<CRevent>();

        CRevent cRevent = new CRevent();
        cRevent.isTextEvent = true;
        cRevent.eventTitle = "Ancient Art";
        cRevent.numberOfOptions = 2;
        cRevent.eventText = "There is some ancient art nearby the landing zone. It appears incredibly old, but untouched. We could take it and sell it, or just leave it. We have no idea if there are any traps attached.";
        cRevent.option1 = "Take it";
        cRevent.option2 = "ignore";
        // Option 2 leaves without effect, while option 1 grants the item named in thingToGenerate
        // through getItemOption.
        cRevent.isLeave = true;
        cRevent.leaveOPtion = 2;
        cRevent.isGetItem = true;
        cRevent.getItemOption = 1;
        cRevent.thingToGenerate = "inventory_artifact";
        cRevent.eventAnimation = "zardoz";
        cRevent.eventSaveName = "cy1";
        cRevent.afterText1 = "We've added it to our inventory. For some reason the very air around us seems sadder for taking it. (Press anywhere to continue)";
        cRevent.afterText2 = "We abandon the art. For some reason the air around us seems happier for leaving it. (Press anywhere to continue)";
        this.events.Add(cRevent);

        CRevent cRevent2 = new CRevent();
        cRevent2.isTextEvent = true;
        cRevent2.eventSaveName = "cy2";
        cRevent2.eventTitle = "Artifact";
        cRevent2.numberOfOptions = 2;
        cRevent2.eventText = "We've spotted a golden artifact nearby. It could be incredibly valuable!.";
        cRevent2.option1 = "Take The Artifact";
        cRevent2.option2 = "Leave it";
        cRevent2.isLeave = true;
        cRevent2.leaveOPtion = 2;
        // Only option 1 of the artifact event deals the 20 damage; option 2 is the leave choice.
        cRevent2.isDamagePlayer = true;
        cRevent2.damagePlayerOption = 1;
        cRevent2.amountToDamage = 20;
        cRevent2.eventAnimation = "artifact";
        this.events.Add(cRevent2);
        
        // The outcome texts are index-matched to the options: afterText1 follows option 1 and
        // afterText2 follows option 2.
        cRevent2.afterText1 = "A big round boulder rolls down from a hidden trap, and smashes into the ship!(Press anywhere to continue)";
        cRevent2.afterText2 = "It's probably best that we leave it. It belongs in a museum (Press anywhere to continue)";

        // There are four ammo and four healthpack entries, then one of each tau armor piece and
        // the googun, for 12 entries in all.
        this.lootList.Add("ammo");
        this.lootList.Add("ammo");
        this.lootList.Add("ammo");
        this.lootList.Add("ammo");
        this.lootList.Add("healthpack");
        this.lootList.Add("healthpack");
        this.lootList.Add("healthpack");
        this.lootList.Add("healthpack");
        this.lootList.Add("drop_tau_head");
        this.lootList.Add("drop_tau_chest");
        this.lootList.Add("drop_tau_legs");
        this.lootList.Add("drop_googun");
    }
}
