/*
 * Builds the lava warehouse level entirely in its constructor, leaving its result in the fields
 * inherited from PlanetMap. It picks one of two tile maps from a saved quest-item entry and
 * registers the atlases the level draws from. It then adds one backdrop parallax layer and fills
 * the loot list. Last it builds two one-screen text events, a forced damage landing and an
 * optional hull patch, each tagged with its own save name.
 */
using System.Collections.Generic;

public class Brand_warehouse : PlanetMap
{
    public Brand_warehouse()
    {
        this.backgroundstring = "brandbg";
        // Entry 14 of the quest-item array picks the layout. Exactly 1 gives brand_lab-2.tmx; any
        // other value, such as 0 or 2, keeps brand_lab.tmx.
        if (StatsAndModiferManager.GetQuestItems()[14] == 1)
        {
            this.mapToGenerate = "brand_lab-2.tmx";
        }
        else
        {
            this.mapToGenerate = "brand_lab.tmx";
        }
        this.musicString = "planet_brand";
        this.level = "brand_lab";
        this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        this.setAtlasesToUse("Atlases/", "tileset_lava");
        this.setAtlasesToUse("Atlases/", "images_planetItems");
        this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        this.setAtlasesToUse("Backgrounds/", "humanparallax");
        this.setAtlasesToUse("Atlases/", "images_stationsitems");
        this.saveString = "brand_warehouse";
        ParallaxNode parallaxNode = new ParallaxNode("brandpara", true, false, false, 0f, 1f, false, 0f);
        this.parallaxLayers.addNodeToManager(parallaxNode);
        // Lifts the layer 116 units above the bottom half-height. With a half-height of 320 the
        // start Y is -320 + 116 = -204.
        parallaxNode.startY = -Futile.screen.halfHeight + 116f;
        this.planetString = "planet_lava_medium";
        this.stationString = "";

        // The list keeps repeats: ammo and healthpack four times each, so 8 of the 13 entries are
        // basic supplies and each drop item appears once.
        this.lootList.Add("ammo");
        this.lootList.Add("ammo");
        this.lootList.Add("ammo");
        this.lootList.Add("ammo");
        this.lootList.Add("healthpack");
        this.lootList.Add("healthpack");
        this.lootList.Add("healthpack");
        this.lootList.Add("healthpack");
        this.lootList.Add("drop_shrapgun");
        this.lootList.Add("drop_klaatulegs");
        this.lootList.Add("drop_klaatuchest");
        this.lootList.Add("drop_klaatuhelmet");
        this.lootList.Add("drop_healthpack20");

        this.events = new List<CRevent>();

        CRevent cRevent = new CRevent();
        cRevent.isTextEvent = true;
        cRevent.eventTitle = "Lava Pool";
        cRevent.numberOfOptions = 1;
        cRevent.eventText = "Our silly ship computer did a silly thing and landed our ship into a lava puddle, dealing 50 damage to the ship.";
        cRevent.option1 = "That's not silly";
        // With a single option, choosing it always meets damagePlayerOption 1, so the 50 damage
        // below comes with the only answer.
        cRevent.isDamagePlayer = true;
        cRevent.BadSound();
        cRevent.damagePlayerOption = 1;
        cRevent.amountToDamage = 50;
        cRevent.eventAnimation = "lavapool";
        cRevent.eventSaveName = "bnd1";
        this.events.Add(cRevent);

        CRevent cRevent2 = new CRevent();
        cRevent2.isTextEvent = true;
        cRevent2.eventTitle = "Molten Dynium";
        cRevent2.numberOfOptions = 2;
        cRevent2.eventText = "Dynium in its raw form is simply a powder. When exposed to intense heat it undergoes a chemical process making it one of the hardest substances in the galaxy. You can only smelt dynium once. This stream of molten dynium can't be taken with us, but perhaps we could patch the ship up with it?";
        cRevent2.option1 = "Try reparing";
        cRevent2.isLeave = true;
        cRevent2.leaveOPtion = 2;
        cRevent2.option2 = "Leave It";
        cRevent2.isDamagePlayer = true;
        cRevent2.MysteriousSound();
        cRevent2.damagePlayerOption = 1;
        // The damage amount is negative on option 1, matching afterText1, which reports the hull
        // repaired up to 50 points. Option 2 is the leave choice and carries no effect.
        cRevent2.amountToDamage = -50;
        cRevent2.eventAnimation = "dyniumpool";
        cRevent2.eventSaveName = "bnd2";
        cRevent2.afterText1 = "We were able to expose several of our hull plates to the small stream of dynium, creating very effective patches. We've repaired our hull up to 50 points (click anywhere to continue)";
        cRevent2.afterText2 = "THe damage we could cause to our ship would be too much. It's best we left it behind us (click anywhere to continue)";
        this.events.Add(cRevent2);
    }
}
