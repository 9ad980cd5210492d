/*
 * Builds the Ghfi cave level in its constructor. The map variant depends on the Ghfi zone level,
 * and the level uses the toxic tileset atlases. Two events share their save names, pool and mute,
 * with the other Ghfi maps shown: a pool that slows the player on option 1 and a creature that
 * damages the player on option 1. The loot list has hazmat armor drops and no parallax layers are
 * added.
 */
using System.Collections.Generic;

public class Ghfi_cave : PlanetMap
{
    public Ghfi_cave()
    {
        this.backgroundstring = "toxicus";
        // Zone level 5 or higher selects ghfi_cave-2.tmx; level 4 or lower keeps ghfi_cave.tmx.
        if (StatsAndModiferManager.getPlanetZoneLevel("Ghfi") >= 5)
        {
            this.mapToGenerate = "ghfi_cave-2.tmx";
        }
        else
        {
            this.mapToGenerate = "ghfi_cave.tmx";
        }
        this.musicString = "planet_ghfi";
        this.level = "ghfi_valley";
        this.planetString = "planet_barren_toxic";
        this.stationString = "";
        this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        this.setAtlasesToUse("Atlases/", "tileset_toxicworld");
        this.setAtlasesToUse("Atlases/", "images_planetItems");
        this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        this.setAtlasesToUse("Backgrounds/", "humanparallax");
        this.setAtlasesToUse("Atlases/", "images_stationsitems");

        this.events = new List<CRevent>();
        // The save string ghfi_caves, with its plural, is distinct from the other Ghfi map keys.
        this.saveString = "ghfi_caves";

        CRevent cRevent = new CRevent();
        cRevent.isTextEvent = true;
        cRevent.eventTitle = "Radiant Pool";
        // The save name pool is shared with the Radiant Pool events in Ghfi_city, Ghfi_factory and
        // Ghfi_valley.
        cRevent.eventSaveName = "pool";

        cRevent.numberOfOptions = 2;
        cRevent.eventText = "The ship has landed into a strange pool. At first it looked like a soupy puddle of toxic waste, but scanning reveals radiant colors beyond our eyes spectrum. Should we investigate?.";
        cRevent.option1 = "Investigate";
        cRevent.option2 = "ignore";
        cRevent.isLeave = true;
        cRevent.leaveOPtion = 2;
        cRevent.conditionPLAYEROption = 1;
        cRevent.isGivePLAYERCondition = true;
        cRevent.eventAnimation = "pool";

        // The condition is built in place on the event before its fields are set. Its 350 cooldown
        // with half speed is the same as in the other Ghfi maps.
        cRevent.conditionPLAYER = new StatusCondition();
        cRevent.conditionPLAYER.name = "ghslow";
        cRevent.conditionPLAYER.cooldown = 350f;
        cRevent.conditionPLAYER.halfSpeed = true;

        cRevent.afterText1 = "Our views have just exploded in light. We've all been contaminated by this pool. We'll be groggy for a while but the effects will not last forever. (Press anywhere to continue)";
        cRevent.afterText2 = "That stuff is just creepy anyways. (Press anywhere to continue)";

        this.events.Add(cRevent);

        CRevent cRevent2 = new CRevent();
        cRevent2.isTextEvent = true;
        cRevent2.eventTitle = "Mutated";
        cRevent2.eventSaveName = "mute";
        cRevent2.numberOfOptions = 2;
        cRevent2.eventText = "Out of the ashes of destruction, life has grown. This creature is composed of toxic waste and dead biological matter. It seems sentient. Should we take it on as a crewmen?.";
        cRevent2.option1 = "Hire";
        cRevent2.option2 = "ignore";
        cRevent2.isLeave = true;
        cRevent2.leaveOPtion = 2;
        // Option 1, Hire, is the damaging choice, and afterText1 describes the explosion. Option 2
        // leaves.
        cRevent2.damagePlayerOption = 1;
        cRevent2.isDamagePlayer = true;
        cRevent2.eventAnimation = "transmutate";
        cRevent2.afterText1 = "Upon contact with our ships environment the creature screeches for several minutes. It then exploded, slightly damaging the crew. (Press anywhere to continue)";
        cRevent2.afterText2 = "The creature seems saddened. It seems to be the only one of it kind. (Press anywhere to continue)";
        this.events.Add(cRevent2);

        // There are four ammo and four healthpack entries, then three hazmat armor pieces and
        // oldlas, for 12 entries.
        this.lootList.Add("ammo");
        this.lootList.Add("ammo");
        this.lootList.Add("ammo");
        this.lootList.Add("ammo");
        this.lootList.Add("healthpack");
        this.lootList.Add("healthpack");
        this.lootList.Add("healthpack");
        this.lootList.Add("healthpack");
        this.lootList.Add("drop_hazmat_legs");
        this.lootList.Add("drop_hazmat_chest");
        this.lootList.Add("drop_hazmat_helmet");
        this.lootList.Add("drop_oldlas");
    }
}
