/*
 * Sets up Sakari colony B. The map variant depends on the map level, and the level uses the colony
 * tileset, a backdrop with two cloud parallax copies and a twelve-entry loot pool. It adds two
 * text events, a robot that can become a new crewmate and a tech pile that damages the ship. Both
 * events tie their effect to option1 and leaving to option2.
 */
using UnityEngine;
using System.Collections.Generic;

public class Sakari_colonyB : PlanetMap 
{
	public Sakari_colonyB()
	{
		backgroundstring = "sky2";
		// A map level of 2 or more loads "sakari_colonyb-2.tmx"; 0 or 1 loads the original layout.
		if(StatsAndModiferManager.getMapLevel() >= 2)
			mapToGenerate = "sakari_colonyb-2.tmx";
		else
			mapToGenerate = "sakari_colonyb.tmx";
		
		musicString = "planet_sakari-sad";
		planetString = "planet_mclass_minorcontinents";
		stationString = "";
		level = "sakari_b";
		saveString = "sakari_colonyb";
		setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		setAtlasesToUse("Atlases/", "tileset_colony");
		setAtlasesToUse("Atlases/", "images_planetItems");
		setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		setAtlasesToUse("Backgrounds/", "humanparallax");
		setAtlasesToUse("Atlases/", "images_stationsitems");
		
		ParallaxNode layer1 = new ParallaxNode("sakari2", true, false, false, 0.0f, 1f, true, 0.0f);	
		this.parallaxLayers.addNodeToManager(layer1);
		
		ParallaxNode clouds1 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 0.0f);	
		this.parallaxLayers.addNodeToManager(clouds1);
		
		// This copy differs from clouds1 only in its last argument, 960 instead of 0.
		ParallaxNode clouds2 = new ParallaxNode("cloudpara", false, true, true, 0.2f, 0.9f, false, 960.0f);	
		this.parallaxLayers.addNodeToManager(clouds2);
		
		clouds1.followIndex = 2;
		clouds2.followIndex = 1;
		
		// Twelve entries: four ammo, four healthpack, three standard armour drops and
		// drop_riotshield.
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("drop_standardarmor_head");
		lootList.Add("drop_standardarmor_chest");
		lootList.Add("drop_standardarmor_legs");
		lootList.Add("drop_riotshield");
		
		events = new List<CRevent>();
		
		CRevent robot = new CRevent();
		robot.isTextEvent = true;
		robot.eventTitle = "Deactivated Robot";
		robot.eventSaveName = "sakari1";
		robot.numberOfOptions = 2;
		robot.eventText = "We've found a deactivated robot on the planet surface. It'd be trivial to repair and activate the robot, but there is no way of knowing if it'll be locked into defense mode.";
		robot.option1 = "Active the robot";
		robot.option2 = "Leave it";
		robot.isLeave = true;
		// leaveOPtion 2 ties leaving to option2, "Leave it".
		robot.leaveOPtion = 2;
		
		robot.isGenerateRandomCrewman = true;
		// Crewman generation is tied to option1, and thingToGenerate selects "robot".
		robot.generateCrewmanOption = 1;
		robot.thingToGenerate = "robot";
		robot.eventAnimation = "brokenandroid";
		
		events.Add(robot);
		
		// afterText1 follows activating the robot, and afterText2 follows leaving it.
		robot.afterText1 = "Rescue attempt successful! New crewmate added (Press anywhere to continue).";
		robot.afterText2 = "Scanners show the majority of robots are in defense mode, so this is probably for the best.";

		
		
		CRevent clays = new CRevent();
		clays.isTextEvent = true;
		clays.eventSaveName = "sakari2";
		clays.eventTitle = "Tech Cache";
		clays.numberOfOptions = 2;
		clays.eventAnimation = "scrap";
		clays.eventText = "There seems to be a pile of unused tech nearby. There are powerful readings that indicate it should have something valuable.";
		clays.option1 = "Search the pile";
		clays.option2 = "Leave it";
		clays.isLeave = true;
		// As with the robot, leaving is tied to option2.
		clays.leaveOPtion = 2;
		
		clays.isDamagePlayer = true;
		// Damage is tied to option1, "Search the pile". The 20 in amountToDamage matches the
		// figure quoted in afterText1.
		clays.damagePlayerOption = 1;
		clays.amountToDamage = 20;
		
		events.Add(clays);
		
		// afterText1 reports the damage from searching, and afterText2 covers leaving the pile.
		clays.afterText1 = "The power source seems to have been unstable, and dealt 20 damage to our ship!(Press anywhere to continue).";
		clays.afterText2 = "The pile has been abandoned. Forever you will look upon the pile with a heavy heart - not for what was, but for what could have been.";
					
	}
			
}
