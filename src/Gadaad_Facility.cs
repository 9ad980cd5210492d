/*
 * Builds the underwater Gadaad facility level in its constructor. It chooses the map from a
 * quest-item entry and registers atlases. It stacks three pairs of scrolling layers, each pair
 * pointing at its twin through followIndex, and adds bubble rain plus matching bubble landing
 * effects. It ends with loot and two events: a unique crew recruit and a fish that can poison the
 * player. Layer positions in the manager follow the order of the add calls, which the follow
 * indexes depend on.
 */
using System.Collections.Generic;

public class Gadaad_Facility : PlanetMap
{
    public Gadaad_Facility()
    {
        this.backgroundstring = "aquas";
        this.musicString = "planet_gadaad";
        // Entry 10 of the quest-item array equal to 1 selects gadaad_facility-2.tmx. Any other
        // value keeps the base map.
        if (StatsAndModiferManager.GetQuestItems()[10] == 1)
        {
            this.mapToGenerate = "gadaad_facility-2.tmx";
        }
        else
        {
            this.mapToGenerate = "gadaad_facility.tmx";
        }
        this.level = "gadaad_facility";
        this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        this.setAtlasesToUse("Atlases/", "tileset_aquas");
        this.setAtlasesToUse("Atlases/", "images_planetItems");
        this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        this.setAtlasesToUse("Backgrounds/", "humanparallax");
        this.setAtlasesToUse("Atlases/", "images_stationsitems");
        this.planetString = "planet_water_water";
        this.stationString = "";
        this.saveString = "gadaad";
        ParallaxNode parallaxNode = new ParallaxNode("cloudpara", false, true, true, 0.3f, 0.05f, false, 0f);
        // The cloud layer starts at a third of its own height, for example 120 for a 360-high
        // node.
        parallaxNode.startY = parallaxNode.height / 3f;
        this.parallaxLayers.addNodeToManager(parallaxNode);
        // This is the twin of the layer above; it differs only in its last constructor value, 960.
        ParallaxNode parallaxNode2 = new ParallaxNode("cloudpara", false, true, true, 0.3f, 0.05f, false, 960f);
        parallaxNode2.startY = parallaxNode2.height / 3f;
        this.parallaxLayers.addNodeToManager(parallaxNode2);
        // Each twin follows the other by position in add order: 0 and 1 are the far clouds, 2 and
        // 3 the water, 4 and 5 the near clouds. Inserting or moving an add call above shifts these
        // positions and breaks the pairs.
        parallaxNode.followIndex = 1;
        parallaxNode2.followIndex = 0;
        ParallaxNode parallaxNode3 = new ParallaxNode("watery", false, true, true, 0.05f, 0.1f, false, 0f);
        // Both water layers need additive blending; the cloud layers leave it unset.
        parallaxNode3.needsAdditive = true;
        this.parallaxLayers.addNodeToManager(parallaxNode3);
        ParallaxNode parallaxNode4 = new ParallaxNode("watery", false, true, true, 0.05f, 0.1f, false, 960f);
        parallaxNode4.needsAdditive = true;
        this.parallaxLayers.addNodeToManager(parallaxNode4);
        parallaxNode3.followIndex = 3;
        parallaxNode4.followIndex = 2;
        ParallaxNode parallaxNode5 = new ParallaxNode("cloudpara", false, true, true, 0.1f, 0.05f, false, 0f);
        this.parallaxLayers.addNodeToManager(parallaxNode5);
        ParallaxNode parallaxNode6 = new ParallaxNode("cloudpara", false, true, true, 0.1f, 0.05f, false, 960f);
        this.parallaxLayers.addNodeToManager(parallaxNode6);
        parallaxNode5.followIndex = 5;
        parallaxNode6.followIndex = 4;
        ParallaxNode parallaxNode7 = new ParallaxNode("bubble", false, true, false, -0.5f, 1f, false, 0f);
        // Bubbles use a rain setup of 5 and 20, far larger than the 1.5 and 4.6 the Cylus glob
        // layers use. They start 8 units above the bottom half-height.
        parallaxNode7.setAsRain(5f, 20f, -(Futile.screen.height / 2f) + 8f);
        this.parallaxLayers.addNodeToManager(parallaxNode7);
        // Both landing values name bubble, the same sprite the rain layer above uses.
        this.landingEffect = "bubble";
        this.swapLand = "bubble";
        
        this.lootList.Add("ammo");
        this.lootList.Add("ammo");
        this.lootList.Add("ammo");
        this.lootList.Add("ammo");
        this.lootList.Add("healthpack");
        this.lootList.Add("healthpack");
        this.lootList.Add("healthpack");
        this.lootList.Add("healthpack");
        // Besides the four ammo and four healthpack entries, the sniper is the only drop, so the
        // list has 9 entries.
        this.lootList.Add("drop_sniper");

        this.events = new List<CRevent>();

        CRevent cRevent = new CRevent();
        cRevent.isTextEvent = true;
        cRevent.eventTitle = "Kursha Rebel";
        cRevent.numberOfOptions = 2;
        cRevent.eventText = "We've been approached by one of the kursha here. This one did not come firing. They say they have no love for the Kursha empire, and that the opression of Blue Kursha has become too much. They ask to join the fleet.";
        cRevent.option1 = "Add them to the crew";
        cRevent.option2 = "Reject the offer";
        cRevent.isLeave = true;
        cRevent.eventAnimation = "blue";
        cRevent.leaveOPtion = 2;
        cRevent.MysteriousSound();
        // Option 1 generates a crewman of the type in thingToGenerate. isUnique marks this recruit
        // as one of a kind, and both thingToGenerate and eventSaveName are bluer.
        cRevent.isGenerateRandomCrewman = true;
        cRevent.generateCrewmanOption = 1;
        cRevent.isUnique = true;
        cRevent.thingToGenerate = "bluer";
        cRevent.eventSaveName = "bluer";
        cRevent.afterText1 = "The Kursha is very thankful, and she hopes she can find a new life with us. (Press anywhere to continue)";
        cRevent.afterText2 = "She sneaks off, a look of fear in her eyes. Not a fear of us, but a fear of what she faces here on Gadaad. (Press anywhere to continue)";
        this.events.Add(cRevent);

        CRevent cRevent2 = new CRevent();
        cRevent2.isTextEvent = true;
        cRevent2.eventTitle = "Winky Fish";
        cRevent2.eventSaveName = "winky";
        cRevent2.numberOfOptions = 2;
        cRevent2.eventText = "The fish of Gadaad are known to be heavy in nutrients, allowing the kursha born there to be strong and healthy. many of these fish are transported off world as an expensive delicacy. We've stumbled upon a very rare specimen - should the crew eat it?";
        cRevent2.option1 = "Eat it";
        cRevent2.option2 = "ignore it";
        cRevent2.isLeave = true;
        cRevent2.leaveOPtion = 2;
        cRevent2.conditionPLAYEROption = 1;
        cRevent2.isGivePLAYERCondition = true;
        cRevent2.eventAnimation = "fish";
        // The poison condition applies only when option 1 is chosen. It has a 6-second
        // conditionCooldown with its stored copy conditionCooldownOG, a 60 cooldown, an amount of
        // 0.01 and half speed.
        StatusCondition statusCondition = new StatusCondition();
        statusCondition.conditionCooldown = 6f;
        statusCondition.conditionCooldownOG = 6f;
        statusCondition.isPoison = true;
        statusCondition.cooldown = 60f;
        statusCondition.amount = 0.01f;
        // UnityEngine.Random.Range with int bounds excludes the upper bound. The name therefore
        // ends in 0 to 3, giving winky0 through winky3.
        statusCondition.name = "winky" + UnityEngine.Random.Range(0, 4);
        statusCondition.halfSpeed = true;
        statusCondition.iconString = "psnicon";
        cRevent2.conditionPLAYER = statusCondition;
        cRevent2.afterText1 = "The crew all report feeling sick. (Press anywhere to continue)";
        cRevent2.afterText2 = "That thing was probably toxic anyways! (Press anywhere to continue)";
        this.events.Add(cRevent2);
    }
}
