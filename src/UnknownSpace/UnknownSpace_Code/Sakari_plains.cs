/*
 * Fills the PlanetMap fields for the Sakari plains map: a fixed tile map with no quest check, the
 * Sakari music, planet and sky names, atlases, three parallax layers, a twelve-entry loot list and
 * two text events. The events repeat those of Sakari_coloyA field for field, including the save
 * names sakari1 and sakari2. An edit to one file's events should be mirrored in the other to keep
 * the two alike. Here the loot list is filled before the events are built.
 */
using System.Collections.Generic;

public class Sakari_plains : PlanetMap
{
	public Sakari_plains()
	{
		this.backgroundstring = "sky2";
		this.mapToGenerate = "sakari_plains.tmx";
		this.musicString = "planet_sakari-sad";
		this.level = "sakari_plains";
		this.planetString = "planet_mclass_minorcontinents";
		this.stationString = "";
		this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		this.setAtlasesToUse("Atlases/", "tileset_colony");
		this.setAtlasesToUse("Atlases/", "images_planetItems");
		this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		this.setAtlasesToUse("Backgrounds/", "humanparallax");
		this.setAtlasesToUse("Atlases/", "images_stationsitems");
		this.saveString = "sakari_plains";
		ParallaxNode layer1 = new ParallaxNode("back2", true, false, false, 0f, 1f, true, 0f);
		this.parallaxLayers.addNodeToManager(layer1);
		// The two cloud layers differ only in the final constructor argument, 0f and 960f.
		ParallaxNode layer2 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 0f);
		this.parallaxLayers.addNodeToManager(layer2);
		ParallaxNode layer3 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 960f);
		this.parallaxLayers.addNodeToManager(layer3);
		// followIndex is set only after both cloud nodes have been handed to the manager; the
		// values 2 and 1 match the other Sakari maps.
		layer2.followIndex = 2;
		layer3.followIndex = 1;
		this.lootList.Add("ammo");
		this.lootList.Add("ammo");
		this.lootList.Add("ammo");
		this.lootList.Add("ammo");
		this.lootList.Add("healthpack");
		this.lootList.Add("healthpack");
		this.lootList.Add("healthpack");
		this.lootList.Add("healthpack");
		this.lootList.Add("drop_standardarmor_head");
		this.lootList.Add("drop_standardarmor_chest");
		this.lootList.Add("drop_standardarmor_legs");
		this.lootList.Add("drop_riotshield");
		this.events = new List<CRevent>();
		CRevent event1 = new CRevent();
		event1.isTextEvent = true;
		event1.eventTitle = "Deactivated Robot";
		event1.eventSaveName = "sakari1";
		event1.numberOfOptions = 2;
		event1.eventText = "We've found a deactivated robot on the planet surface. It'd be trivial to repair and activate the robot, but there is no way of knowing if it'll be locked into defense mode.";
		event1.option1 = "Active the robot";
		event1.option2 = "Leave it";
		event1.isLeave = true;
		// Option 2 is the leave choice; option 1, activating the robot, is the one that generates
		// a crewman of kind "robot".
		event1.leaveOPtion = 2;
		event1.eventAnimation = "brokenandroid";
		event1.isGenerateRandomCrewman = true;
		event1.generateCrewmanOption = 1;
		event1.thingToGenerate = "robot";
		this.events.Add(event1);
		event1.afterText1 = "Rescue attempt successful! New crewmate added (Press anywhere to continue).";
		event1.afterText2 = "Scanners show the majority of robots are in defense mode, so this is probably for the best.";
		CRevent event2 = new CRevent();
		event2.isTextEvent = true;
		event2.eventSaveName = "sakari2";
		event2.eventTitle = "Tech Cache";
		event2.numberOfOptions = 2;
		event2.eventAnimation = "scrap";
		event2.eventText = "There seems to be a pile of unused tech nearby. There are powerful readings that indicate it should have something valuable.";
		event2.option1 = "Search the pile";
		event2.option2 = "Leave it";
		event2.isLeave = true;
		event2.leaveOPtion = 2;
		event2.isDamagePlayer = true;
		event2.damagePlayerOption = 1;
		// Option 1 costs 20; afterText1 states the same 20, so update both when changing the
		// damage.
		event2.amountToDamage = 20;
		this.events.Add(event2);
		event2.afterText1 = "The power source seems to have been unstable, and dealt 20 damage to our ship!(Press anywhere to continue).";
		event2.afterText2 = "The pile has been abandoned. Forever you will look upon the pile with a heavy heart - not for what was, but for what could have been.";
	}
}
