/*
 * Configures the Ulu gas planet. Quest item 25 selects between two map files. The constructor then
 * sets music, art, atlases, a back layer plus a falling "glob" layer, "bubble" landing effects, a
 * thirteen-entry loot list and two text events. The first event damages the player on option 1.
 * The second marks option 1 as the nothing choice and option 2 as leaving, and each event stores a
 * result text per option.
 */
using System.Collections.Generic;

public class Ulu : PlanetMap
{
	public Ulu()
	{
		this.backgroundstring = "ulu";
		// Only a value of exactly 1 at index 25 chooses ulu-2.tmx; the quest array must hold at
		// least 26 entries or this indexing throws.
		if (StatsAndModiferManager.GetQuestItems()[25] == 1)
		{
			this.mapToGenerate = "ulu-2.tmx";
		}
		else
		{
			this.mapToGenerate = "ulu.tmx";
		}
		this.musicString = "planet_ulu";
		this.planetString = "planet_gas_green";
		this.stationString = "";
		this.saveString = "ulu";
		this.level = "ulu";
		this.musicString = "planet_ulu";
		this.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		this.setAtlasesToUse("Atlases/", "tileset_gas");
		this.setAtlasesToUse("Atlases/", "images_planetItems");
		this.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		this.setAtlasesToUse("Backgrounds/", "humanparallax");
		this.setAtlasesToUse("Atlases/", "images_stationsitems");
		ParallaxNode layer1 = new ParallaxNode("uluback", true, false, false, 0f, 1f, false, 0f);
		this.parallaxLayers.addNodeToManager(layer1);
		ParallaxNode layer2 = new ParallaxNode("glob", false, true, false, -0.3f, 1f, false, 0f);
		// The third argument puts this layer 8 units above the negative half height: on a 640-tall
		// screen that is -(320) + 8 = -312, while Trenzalore's flakes pass +320.
		layer2.setAsRain(1.5f, 4.6f, -(Futile.screen.height / 2f) + 8f);
		this.parallaxLayers.addNodeToManager(layer2);
		// Both landing fields take the same "bubble" name.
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
		// After the four ammo and four healthpacks come five single drops, giving 13 entries in
		// all.
		this.lootList.Add("drop_flamethrower");
		this.lootList.Add("drop_freeze_helmet");
		this.lootList.Add("drop_freeze_legs");
		this.lootList.Add("drop_freezechest");
		this.lootList.Add("drop_healthpack20");
		this.events = new List<CRevent>();
		CRevent event1 = new CRevent();
		event1.isTextEvent = true;
		event1.eventTitle = "Rare Gases";
		event1.eventSaveName = "raregas";
		event1.numberOfOptions = 2;
		event1.eventText = "An odd blue bubble of gas sits floating outside the ship. It's composition is unlike anything we've ever seen. This gas may be unknown to science, and thus insanely valuable. Should we harvest it?";
		event1.option1 = "Bottle the gas";
		event1.option2 = "Leave it";
		event1.isLeave = true;
		event1.leaveOPtion = 2;
		event1.eventAnimation = "bluegas";
		// Option 1 deals 10; afterText1 describes the harm without a number, so only this field
		// sets the amount.
		event1.isDamagePlayer = true;
		event1.damagePlayerOption = 1;
		event1.amountToDamage = 10;
		this.events.Add(event1);
		event1.afterText1 = "The Gas was very volatile, and exploded. It hurt our crewmen. So much for science (Press anywhere to continue).";
		event1.afterText2 = "The gas begans to slowly seperate, fading into a gentle whisp (Press anywhere to continue).";
		CRevent event2 = new CRevent();
		event2.isTextEvent = true;
		event2.eventSaveName = "xchagger";
		event2.eventTitle = "Hive Life";
		event2.numberOfOptions = 2;
		event2.eventAnimation = "xchagger";
		event2.eventText = "Purely by mistake we've discovered a swarm of microscopic life forms. Alone they are mindless, but as a swarm they form an odd singular hive mind. It would appear they are incredibly poisonous, and local wild life have been dying because of it. Perhaps a few sentient life forms as well. We could eradicate these semi-sentient organisms, or leave them.";
		event2.option1 = "Kill the life forms";
		event2.option2 = "Leave them";
		event2.isLeave = true;
		event2.leaveOPtion = 2;
		// Option 1 is flagged as the nothing option and option 2 as the leave option; neither
		// option of this event deals damage or gives money.
		event2.nothingOption = 1;
		event2.isNOthing = true;
		event2.afterText1 = "They were wiped out fairly easily by an altered cold virus. We'll never know what their intelligence would have amounted to.(Press anywhere to continue).";
		event2.afterText2 = "There is a sickness in the air, and it's a living sickness. We should probably wear masks (Press anywhere to continue).";
		this.events.Add(event2);
	}
}
