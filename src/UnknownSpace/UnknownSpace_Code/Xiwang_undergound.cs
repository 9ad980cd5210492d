/*
 * Configures the Xiwang underground map as a single kill objective keyed "Xiwang" and worth 15000,
 * with a completion message built from the reward. Once isPlanetComplete("Xiwang") holds, the map
 * file switches to the -2 version; "Xiwang" is the same string used for objectiveIsKill. The
 * events and loot list copy Xiwang_Caves exactly.
 */
using System.Collections.Generic;

public class Xiwang_undergound : PlanetMap
{
	public Xiwang_undergound()
	{
		this.backgroundstring = "sky1";
		this.mapToGenerate = "xiwang_undergound.tmx";
		// The check uses "Xiwang", the same string assigned to objectiveIsKill below.
		if (StatsAndModiferManager.isPlanetComplete("Xiwang"))
		{
			this.mapToGenerate = "xiwang_undergound-2.tmx";
		}
		this.musicString = "planet_xiwang";
		this.level = "xiwang_underground";
		this.planetString = "planet_mclass_smallminorcontinents";
		this.stationString = "";
		this.maxObjective = 1;
		this.hasObjective = true;
		this.objectiveIsKill = "Xiwang";
		this.reward = 15000;
		// The message is built once at this point, so reward must be set first; with 15000 it
		// reads "...Nomad Bryan! $15000 dy has been added to your ship". Changing reward
		// afterwards would leave this text unchanged.
		this.completedString = "Your crew has defeated Nomad Bryan! $" + this.reward + " dy has been added to your ship";
		this.saveString = "xiwang_underground";
		this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		this.setAtlasesToUse("Atlases/", "tileset_humanplanet");
		this.setAtlasesToUse("Atlases/", "images_planetItems");
		this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		this.setAtlasesToUse("Backgrounds/", "humanparallax");
		this.setAtlasesToUse("Atlases/", "images_stationsitems");
		this.events = new List<CRevent>();
		CRevent event1 = new CRevent();
		event1.isTextEvent = true;
		event1.eventTitle = "Pinned Animal";
		// The save name xiwang1 is also used by the pinned-animal event in Xiwang_Caves.
		event1.eventSaveName = "xiwang1";
		event1.numberOfOptions = 2;
		event1.eventText = "It appears our ship has pinned an odd yellow doe like creature. Should we try and save it?";
		event1.option1 = "Save it";
		event1.option2 = "Leave it";
		event1.isLeave = true;
		event1.eventAnimation = "pinned";
		event1.leaveOPtion = 2;
		event1.isNOthing = true;
		event1.nothingOption = 1;
		this.events.Add(event1);
		event1.afterText1 = "The animal has been freed and seems unhurt. It bounces off into the sunset. (Press anywhere to continue).";
		event1.afterText2 = "The animal whimpers as you walk away. (Press Anywhere to Continue).";
		CRevent event2 = new CRevent();
		event2.isTextEvent = true;
		event2.eventTitle = "Lost Love note";
		event2.eventSaveName = "xiwang2";
		event2.numberOfOptions = 2;
		event2.eventText = "There seems to be a letter in a small re-entry case. The letter is addressed to a man at a nearby star base. We could probably scan the contents of the letter and send it, without looking of course!";
		event2.option1 = "Look at the letter";
		event2.option2 = "Send the letter";
		event2.isNOthing = true;
		event2.moneyOption = 2;
		event2.isGetMoney = true;
		event2.nothingOption = 1;
		// Option 2 is the money option, and the 500 held here matches the $500 in afterText2.
		event2.amountToDamage = 500;
		event2.eventAnimation = "letter";
		event2.afterText1 = "Dearest Henry, I hope this letter makes it to your post and will find the letter without problem. I have found loves in the arm of a beautiful Kursha male. He treats me well, and I am lost in his giant giant eyes. I am sure you will understand. - Lacy";
		event2.afterText2 = "You've sent off the letter, and a response of 'Thank You' returns quickly. We've also received $500 dy  (Press Anywhere to Continue).";
		this.events.Add(event2);
		this.lootList.Add("ammo");
		this.lootList.Add("ammo");
		this.lootList.Add("ammo");
		this.lootList.Add("ammo");
		this.lootList.Add("healthpack");
		this.lootList.Add("healthpack");
		this.lootList.Add("healthpack");
		this.lootList.Add("healthpack");
		// Wild armour chest and legs appear twice and the head once, five of the thirteen loot
		// entries.
		this.lootList.Add("drop_wildarmor_head");
		this.lootList.Add("drop_wildarmor_chest");
		this.lootList.Add("drop_wildarmor_legs");
		this.lootList.Add("drop_wildarmor_chest");
		this.lootList.Add("drop_wildarmor_legs");
	}
}
