/*
 * Sets up the Oloke city level on the jungle tileset with one "olokepara" parallax layer. It adds
 * two text events, a hatched-eggs event that generates spitlizard enemies and a probe event, plus
 * a twelve-entry loot pool. Each event ties its effects to option numbers that have to match the
 * option texts.
 */
using UnityEngine;
using System.Collections.Generic;

public class Oloke_City : PlanetMap 
{
	public Oloke_City()
	{
		backgroundstring = "oloke";		
		mapToGenerate = "oloke_city.tmx";
		musicString = "planet_oloke";
		level = "oloke_city";
		
		setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		setAtlasesToUse("Atlases/", "tileset_jungle");
		setAtlasesToUse("Atlases/", "images_planetItems");
		setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		setAtlasesToUse("Backgrounds/", "humanparallax");
		setAtlasesToUse("Atlases/", "images_stationsitems");	
		planetString = "planet_mclass_jungle2";
		stationString = "";
		
		ParallaxNode layer1 = new ParallaxNode("olokepara", true, false, false, 0.0f, 1f, true, 0.0f);	
		this.parallaxLayers.addNodeToManager(layer1);
		
		saveString = "oloke_city";
		
		events = new List<CRevent>();
				
		CRevent eggs = new CRevent();
		eggs.isTextEvent = true;
		eggs.eventTitle = "Life Finds A Way";
		// Oloke_Jungle uses the same save names, "lfaw" for this event and "oddsignalman" for the
		// probe.
		eggs.eventSaveName = "lfaw";
		eggs.numberOfOptions = 2;
		eggs.eventText = "There are many nests of eggs nearby. They seem to all be hatched though. What could it mean?";
		eggs.option1 = "Understood";
		eggs.itemsOrLevelToGenerate = new List<string>();
		// Nine "spitlizard" entries make up the list used for planet enemy generation.
		eggs.itemsOrLevelToGenerate.Add("spitlizard");
		eggs.itemsOrLevelToGenerate.Add("spitlizard");
		eggs.itemsOrLevelToGenerate.Add("spitlizard");
		eggs.itemsOrLevelToGenerate.Add("spitlizard");
		eggs.itemsOrLevelToGenerate.Add("spitlizard");
		eggs.itemsOrLevelToGenerate.Add("spitlizard");
		eggs.itemsOrLevelToGenerate.Add("spitlizard");
		eggs.itemsOrLevelToGenerate.Add("spitlizard");
		eggs.itemsOrLevelToGenerate.Add("spitlizard");
		eggs.eventAnimation = "eggs";
		

		eggs.generatesPlanetEnemies = true;
		// Enemy generation is tied to option1, "Understood".
		eggs.planetEnemyOPtion = 1;
		
		
		events.Add(eggs);	
		
		CRevent disc = new CRevent();
		disc.isTextEvent = true;
		disc.eventTitle = "Odd Signal";
		disc.numberOfOptions = 2;
		disc.eventText = "There is a strange probe here. It doesn't have any markings or composition that tells us where it came from. We could activate it, or leave it.";
		disc.option1 = "Activate it";
		disc.option2 = "Leave it";
		disc.eventAnimation = "beacon";
		disc.eventSaveName = "oddsignalman";
		disc.isNOthing = true;
		// nothingOption 1 ties the isNOthing outcome to option1, "Activate it"; leaveOPtion 2
		// below ties leaving to option2.
		disc.nothingOption = 1;
	
		disc.isLeave = true;
		disc.leaveOPtion = 2;
		// afterText1 matches activating the probe, and afterText2 matches leaving it.
		disc.afterText1 = "The signal is far stronger than we guessed. We won't really know what it did for a while.";
		disc.afterText2 = "It's better to be safe then to be sorry.";
		
		events.Add(disc);
		// usesFoW is turned off for this map.
		usesFoW = false;
		// Twelve entries: four ammo, four healthpack, three drop_tribal pieces and drop_spear.
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("drop_tribal_chest");
		lootList.Add("drop_tribal_legs");
		lootList.Add("drop_tribal_head");
		lootList.Add("drop_spear");
					
	}
			
}
