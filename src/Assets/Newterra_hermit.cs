/*
 * Sets up the New Terra hermit level. The map is chosen from quest progress, and the level uses
 * desert tiles, two ground parallax strips, a ten-entry loot pool and two text events. The first
 * event generates planet enemies from a list of nine scorpions. The second offers money or
 * leaving. Each event ties its effect to an option number, so the option texts and the matching
 * ...Option fields have to stay consistent.
 */
using UnityEngine;
using System.Collections.Generic;

public class Newterra_hermit : PlanetMap 
{
	public Newterra_hermit()
	{
		backgroundstring = "tempalien";		
		// A non-zero value at index 19 of the quest item array switches to the alternate
		// "newterra_hermit-2.tmx" layout.
		if(StatsAndModiferManager.GetQuestItems() [19] != 0)
			mapToGenerate = "newterra_hermit-2.tmx";
		else
			mapToGenerate = "newterra_hermit.tmx";
		musicString = "planet_newterra";
		// The "gadaad_facility" level value is also used by Newterra_village.
		level = "gadaad_facility";
		setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		setAtlasesToUse("Atlases/", "tileset_desert");
		setAtlasesToUse("Atlases/", "images_planetItems");
		setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		setAtlasesToUse("Backgrounds/", "humanparallax");
		setAtlasesToUse("Atlases/", "images_stationsitems");	
		planetString = "planet_barren_desert";
		stationString = "";
		
		ParallaxNode layer1 = new ParallaxNode("ntparasmall", true, false, false, 0.0f, 1f, false, 0.0f);	
		// startY is an offset from -halfHeight. With a halfHeight of 160 this strip starts at
		// -125, and layer2 below it starts at -110.
		layer1.startY = -Futile.screen.halfHeight + 35;
		this.parallaxLayers.addNodeToManager(layer1);
		
		ParallaxNode layer2 = new ParallaxNode("ntparabig", true, false, false, 0.0f, 1f, false, 0.0f);	
		layer2.startY = -Futile.screen.halfHeight + 50;
		this.parallaxLayers.addNodeToManager(layer2);
		
		
		saveString = "newterra_hermit";
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("drop_scanarmor");
		lootList.Add("drop_larifle");

		events = new List<CRevent>();

		CRevent nest = new CRevent();
		nest.isTextEvent = true;
		nest.eventTitle = "Nest";
		nest.numberOfOptions = 2;
		// Newterra_village uses the same event save names, "snest" and "bandytrack".
		nest.eventSaveName = "snest";
		nest.eventText = "New Terra is a treasure trove of giant insect life. Many of these life forms are poisonous. We've unearthed a big swarm of them purely by accident.";
		nest.option1 = "Understood";
		nest.itemsOrLevelToGenerate = new List<string>();
		// These nine "scorpion" entries are the list used when generatesPlanetEnemies is set
		// below.
		nest.itemsOrLevelToGenerate.Add("scorpion");
		nest.itemsOrLevelToGenerate.Add("scorpion");
		nest.itemsOrLevelToGenerate.Add("scorpion");
		nest.itemsOrLevelToGenerate.Add("scorpion");
		nest.itemsOrLevelToGenerate.Add("scorpion");
		nest.itemsOrLevelToGenerate.Add("scorpion");
		nest.itemsOrLevelToGenerate.Add("scorpion");
		nest.itemsOrLevelToGenerate.Add("scorpion");
		nest.itemsOrLevelToGenerate.Add("scorpion");
		nest.eventAnimation = "scorp";
		
		nest.generatesPlanetEnemies = true;
		// Enemy generation is tied to option1, "Understood".
		nest.planetEnemyOPtion = 1;		
		
		events.Add(nest);
		
		CRevent presents = new CRevent();
		presents.isTextEvent = true;
		presents.eventTitle = "Bandy Tract";
		presents.eventSaveName = "bandytrack";
		presents.numberOfOptions = 2;
		presents.eventText = "We've struck oil! Fossil fuels haven't been used for a very long time. Only primitive cultures find any value in it. New Terra struggles with resouces, perhaps we can take the oil and put it up on the local network for sale?";
		presents.option1 = "Sell it";
		presents.option2 = "Leave it";
		presents.isLeave = true;
		// Leaving is tied to option2, "Leave it".
		presents.leaveOPtion = 2;
		
		presents.eventAnimation = "oil";
		
		presents.isGetMoney = true;
		// Money is tied to option1, "Sell it". The amount sits in amountToDamage and equals the
		// 2000 quoted in afterText1.
		presents.moneyOption = 1;
		presents.amountToDamage = 2000;
		
		
		events.Add(presents);
		
		// afterText1 describes the sale from option1, and afterText2 describes leaving via
		// option2.
		presents.afterText1 = "It was bought up pretty quickly, bring in $2000dy! (Press anywhere to continue).";
		presents.afterText2 = "No room for Texas Tea (Press anywhere to continue).";
					
	}
			
}
