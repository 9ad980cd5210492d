using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Jaltavo;
using UnityEngine;
using Xunit;
using static GameRun;

// Landing, exploring, harvesting, fighting, trading, pachinko and taking off, played in-process: a new game
// without the tutorial starts in space (the in-game menu's "Skip tutorial? YES"), then the player's own input.
public class PlanetsTests
{
	// In space with the starting corvette and its one crewman, as IGmainMenu's skip-tutorial answer leaves it.
	private static Session InSpace(GameRun run, int seed = 1)
	{
		Session s = run.StartHere();
		UnityEngine.Random.InitState(seed);
		SceneManager.switchToNewScene(new SpaceManager(true));
		s.Frames(60);
		return s;
	}

	// Lands on a zone as UI_Space_Planetary does once the landing animation ends, then scrolls down to the ground.
	private static Session OnPlanet(GameRun run, string zone, int seed = 1)
	{
		Session s = InSpace(run, seed);
		PlanetManager.landOnPlanet(ShipManager.getShipByIndex(0), MasterItemGenerator.generatePlanetLevelByString(zone));
		SceneManager.switchToNewScene(PlanetManager.getInstance());
		s.Frames(900);
		Do(s, "hold DownArrow", "frames 120", "release DownArrow", "frames 60");
		return s;
	}

	private static void Do(Session s, params string[] commands)
	{
		foreach (string command in commands)
		{
			s.Execute(command, TextWriter.Null);
		}
	}

	// The centre of the first sprite of this element, or of the first label with this text.
	private static string At(Session s, string what)
	{
		foreach (string line in s.Screen())
		{
			string[] w = line.Split(' ', 6);
			if (w[5] == what || w[5] == "\"" + what + "\"")
			{
				return w[1] + " " + w[2];
			}
		}
		throw new Exception(what + " is not on the screen:\n" + string.Join("\n", s.Screen().Where(l => l.StartsWith("label"))));
	}

	// Points at it for a few frames, as a hand on the mouse does, then clicks.
	private static void Click(Session s, string what, string button = "click")
	{
		string at = At(s, what);
		Do(s, "mouse " + at, "frames 5", button + " " + at, "frames 30");
	}

	private static Vector2 OnScreen(FNode n)
	{
		Vector2 g = n.LocalToGlobal(Vector2.zero);
		return new Vector2((g.x + Futile.screen.halfWidth) * Futile.screen.displayScale, (g.y + Futile.screen.halfHeight) * Futile.screen.displayScale);
	}

	// Scrolls with the arrow keys until the node is in the middle of the screen; its position in click pixels.
	internal static string Bring(Session s, FNode n)
	{
		for (int i = 0; i < 400 && Mathf.Abs(OnScreen(n).x - 512f) > 150f; i++)
		{
			string key = OnScreen(n).x > 512f ? "RightArrow" : "LeftArrow";
			Do(s, "hold " + key, "frames 1", "release " + key);
		}
		s.Frames(60);
		Vector2 v = OnScreen(n);
		return ((int)v.x).ToString(CultureInfo.InvariantCulture) + " " + ((int)v.y).ToString(CultureInfo.InvariantCulture);
	}

	// Selects the first crewman by his plate and sends him out of the ship.
	private static Crewmen Disembark(Session s)
	{
		Crewmen c = CrewmenManager.getCrewmanByIndex(0);
		Do(s, "click " + At(s, "crewui_plate"), "frames 5", "rclick 800 384", "frames 600");
		return c;
	}

	private static List<string> Cargo() => UI_Inventory.GetItems().Where(i => i != null).Select(i => i.itemName).ToList();

	[Fact]
	public void TheShipLandsOnASystemsPlanet()
	{
		using GameRun run = new GameRun();
		Session s = InSpace(run);
		UI_Space.Main().Map().loadAtPlanet = true;
		s.Frames(300);
		Do(s, "click " + At(s, "icon_planet"), "frames 100");
		Assert.Contains("\"LANDING ZONES\"", Screen(s));
		Click(s, "dropzone");
		Click(s, "YES");
		s.Frames(900);
		Assert.Equal("homebase", PlanetManager.getLevel().area.saveString);
		Assert.Contains("icon_launch", Screen(s));
		Assert.Empty(s.exceptions);
	}

	[Fact]
	public void TheCrewLeavesTheShipAndWalksThePlanet()
	{
		using GameRun run = new GameRun();
		Session s = OnPlanet(run, "sakari_plains");
		Crewmen c = Disembark(s);
		Assert.Same(PlanetManager.getLevel().area.map, c.container);
		string screen = Screen(s);
		Assert.Contains("sel_gather", screen);
		Assert.Contains("sel_guard", screen);
		Assert.Contains("sel_return", screen);
		float x = c.x;
		Do(s, "rclick 300 384", "frames 300");
		Assert.True(c.x < x - 50f);
		Click(s, "sel_guard");
		Assert.True(c.guard);
		Assert.Empty(s.exceptions);
	}

	[Fact]
	public void GatherHarvestsANodeIntoTheCargo()
	{
		using GameRun run = new GameRun();
		Session s = OnPlanet(run, "sakari_plains", 7);
		int nodes = PlanetManager.getLevel().getAllResources().Count;
		Disembark(s);
		Do(s, "click " + At(s, "sel_gather"), "frames 1200");
		Assert.True(PlanetManager.getLevel().getAllResources().Count < nodes);
		Assert.NotEmpty(Cargo());
		Assert.Empty(s.exceptions);
	}

	[Fact]
	public void AnEnemyFightsTheCrewUntilOneDies()
	{
		using GameRun run = new GameRun();
		Session s = OnPlanet(run, "sakari_plains", 3);
		Crewmen c = Disembark(s);
		float hp = c.getHealth();
		Enemy bot = PlanetEnemyManager.GetAllEnemies().Single();
		for (int i = 0; i < 20 && PlanetEnemyManager.GetAllEnemies().Count > 0; i++)
		{
			s.Frames(600);
		}
		Assert.Empty(PlanetEnemyManager.GetAllEnemies());
		Assert.True(bot.getHealth() <= 0f);
		Assert.InRange(c.getHealth(), 1f, hp - 1f);
		Assert.Empty(s.exceptions);
	}

	[Fact]
	public void ATraderBuysAndSellsForMoney()
	{
		using GameRun run = new GameRun();
		Session s = OnPlanet(run, "homebase");
		UI_Inventory.AddItemButCheckStack(MasterItemGenerator.GenerateInventoryItemByString("inventory_ore"));
		foreach (string helmet in new[] { "bounty", "freeze", "hazmat", "holy", "klaatu", "tau", "spacesuit" })
			UI_Inventory.AddItemButCheckStack(MasterItemGenerator.GenerateInventoryItemByString("inventory_armor_" + helmet + "_helmet"));
		Disembark(s);
		NPC trader = PlanetManager.getLevel().area.npcs.First(n => n.isTrader);
		Do(s, "rclick " + Bring(s, trader), "frames 600");
		Assert.Contains("\"MARKET\"", Screen(s));
		Click(s, "MY ITEMS");
		// eight items, more than the list shows: the mouse wheel scrolls it down one and back
		Do(s, "scroll -1", "frames 5");
		Assert.DoesNotContain("\"> precious Gems - 75\"", Screen(s));
		Do(s, "scroll 1", "frames 5");
		Click(s, "> precious Gems - 75");
		Click(s, "sellBTN");
		Assert.Equal(75, StatsAndModiferManager.getDY());
		Assert.DoesNotContain("precious Gems", Cargo());
		Click(s, "ui_button_70x10");
		Click(s, "> Health Pack - 300");
		Click(s, "buyBTN");
		Assert.DoesNotContain("Health Pack", Cargo());
		StatsAndModiferManager.addDy(300);
		Click(s, "buyBTN");
		Assert.Equal(75, StatsAndModiferManager.getDY());
		Assert.Contains("Health Pack", Cargo());
		Assert.Contains("\"DY: $75\"", Screen(s));
		// the inventory's ten slots filled, an item that stacks on none of them is refused
		foreach (string helmet in new[] { "bounty", "freeze" })
			UI_Inventory.AddItemButCheckStack(MasterItemGenerator.GenerateInventoryItemByString("inventory_armor_" + helmet + "_helmet"));
		StatsAndModiferManager.addDy(600);
		Click(s, "> Standard Armor - 600");
		Click(s, "buyBTN");
		Assert.Equal(675, StatsAndModiferManager.getDY());
		Assert.DoesNotContain("Standard Armor", Cargo());
		Assert.Empty(s.exceptions);
	}

	// The casino (a map level 1 system, the ship saved there) landed on from the starmap's planet view.
	[Fact]
	public void TheCasinoIsLandedOnFromTheStarmapAndItsPachinkoPlays()
	{
		using GameRun run = new GameRun();
		Session s = InSpace(run);
		run.SaveAndLoad(s, new[] { "maplevel", "1" }, new[] { "starmapX", "-60" }, new[] { "starmapY", "0" }, new[] { "atPlanet", "true" });
		Do(s, "click " + At(s, "icon_planet"), "frames 100");
		Click(s, "dropzone");
		Click(s, "YES");
		Do(s, "frames 900", "hold DownArrow", "frames 120", "release DownArrow", "frames 60");
		Assert.Equal("station_casino", PlanetManager.getLevel().area.saveString);
		Disembark(s);
		specialTile machine = PlanetManager.getLevel().area.getSpecialTiles().Single(t => t.callsPanchinko);
		Do(s, "rclick " + Bring(s, machine), "frames 300");
		Assert.Contains("\"PACHINKO\"", Screen(s));
		Vector2 seen = OnScreen(machine);
		StatsAndModiferManager.addDy(50);
		Do(s, "seed 6", "click " + At(s, "PLAY 50 DY"), "frames 200");
		// seeded: the ball falls into a x2 slot
		Assert.Contains("\"YOU WIN 100 DY\"", Screen(s));
		Assert.Equal(100, StatsAndModiferManager.getDY());
		Do(s, "click " + At(s, "LEAVE"), "frames 30");
		Assert.False(Pachinko.Active());
		Assert.Equal(seen, OnScreen(machine));
		Assert.Empty(s.exceptions);
	}

	[Fact]
	public void TakingOffReturnsToSpaceWithWhatWasGathered()
	{
		using GameRun run = new GameRun();
		Session s = OnPlanet(run, "sakari_plains", 7);
		Crewmen c = Disembark(s);
		Do(s, "click " + At(s, "sel_gather"), "frames 1200", "click " + At(s, "sel_return"), "frames 600");
		List<string> cargo = Cargo();
		Assert.NotEmpty(cargo);
		Ship ship = ShipManager.getShipByIndex(0);
		TMXTile floor = ship.background.tiles[ship.background.tiles.Count / 2];
		Do(s, "rclick " + Bring(s, floor), "frames 300");
		Assert.Same(ship.map, c.container);
		StatsAndModiferManager.addDy(120);
		Do(s, "click " + At(s, "icon_launch"), "frames 1500");
		Assert.Contains("\"Old Empire Corvette\"", Screen(s));
		Assert.Contains("crewicon_captain", Screen(s));
		Assert.False(CrewmenManager.onPlanet);
		Assert.Equal(cargo, Cargo());
		Assert.Equal(120, StatsAndModiferManager.getDY());
		// landed on again, the planet is as it was left until its respawn time (here one minute) has passed in game time
		bool Restored()
		{
			PlanetManager.landOnPlanet(ship, MasterItemGenerator.generatePlanetLevelByString("sakari_plains"));
			SaveDataManager.AttemptToLoadPlanetData("sakari_plains");
			return PlanetManager.getInstance().manualLoad;
		}
		SettingsManager.maxRespawnLimit = 0;
		bool before = Restored();
		s.Frames(3700);
		bool after = Restored();
		// left at once (saved as taking off saves it), the next landing finds the planet as that visit left it
		SaveDataManager.SavePlanetDataToFile("sakari_plains");
		bool again = Restored();
		SettingsManager.maxRespawnLimit = 20;
		// the 20 minutes run on across the hour: left at 12:50 and landed on at 13:05, the planet is as it was left, and
		// its starmap timer still runs
		StatsAndModiferManager.timeHOURS = 12;
		StatsAndModiferManager.timeMINUTES = 50;
		SaveDataManager.SavePlanetDataToFile("sakari_plains");
		PlanetCooldown timer = new PlanetCooldown { timerDays = StatsAndModiferManager.timeDAYS, timerHours = 12, timerMins = 50 };
		StatsAndModiferManager.timeHOURS = 13;
		StatsAndModiferManager.timeMINUTES = 5;
		timer.Update();
		Assert.False(timer.complete);
		Assert.True(Restored());
		Assert.True(before);
		Assert.False(after);
		Assert.True(again);
		Assert.Empty(s.exceptions);
	}

	// Sakari plains' relief at its left end: the crewman goes through the door to the moving platform's track, where he
	// rides the platform once it comes under him, then up the ladder onto the ledge, where the chest (there one landing
	// in ten: seed 14) opens into coins.
	[Fact]
	public void ACrewmanGoesThroughTheDoorRidesThePlatformAndClimbsTheLadderToTheChest()
	{
		using GameRun run = new GameRun();
		Session s = OnPlanet(run, "sakari_plains", 14);
		Crewmen c = Disembark(s);
		PlanetMap area = PlanetManager.getLevel().area;
		specialTile platform = area.getSpecialTiles().Single(t => t.canMove);
		string[] at = Bring(s, platform).Split(' ');
		Do(s, "rclick " + at[0] + " " + (int.Parse(at[1]) + 32));
		ShipDoor door = area.doors.Single();
		bool opened = false;
		for (int i = 0; i < 90; i++)
		{
			s.Frames(10);
			opened |= door.opened();
		}
		Assert.True(opened && c.x < door.x);
		float x = platform.x, offset = c.x - platform.x;
		s.Frames(120);
		Assert.NotEqual(x, platform.x);
		Assert.Equal(offset, c.x - platform.x, 0);
		specialTile chest = area.getSpecialTiles().Single(t => t.explodesCoins);
		Do(s, "rclick " + Bring(s, chest), "frames 900");
		Assert.True(c.y > 160f, "the crewman stands at " + c.GetPosition());
		int dy = StatsAndModiferManager.getDY();
		Do(s, "rclick " + Bring(s, chest), "frames 60");
		Assert.DoesNotContain(chest, area.getSpecialTiles());
		// coins, which the crewman standing there picks up
		Assert.True(area.coins.Count > 0 || StatsAndModiferManager.getDY() > dy);
		Assert.Empty(s.exceptions);
	}

	// Rules

	[Fact]
	public void AResourceNodeFillsAtItsRateAndIsTakenWhenFull()
	{
		using GameRun run = new GameRun();
		Session s = run.StartHere();
		ResourceNode plant = new ResourceNode("plant", "plant");
		s.Frames(1);
		int calls = (int)Mathf.Ceil(100f / (plant.updateAmount * SettingsManager.modspeed * Time.deltaTime));
		for (int i = 0; i < calls - 1; i++)
		{
			plant.updateMeter(0f);
		}
		Assert.False(plant.pleaseTakeItem);
		plant.updateMeter(0f);
		Assert.True(plant.pleaseTakeItem);
		// a crewman's loot speed adds to the node's rate
		ResourceNode ore = new ResourceNode("ore", "ore");
		ore.updateMeter(100f / (SettingsManager.modspeed * Time.deltaTime));
		Assert.True(ore.pleaseTakeItem);
		Assert.Equal("inventory_gem", ore.getInventoryItem().saveName);
	}

	[Fact]
	public void AHitTakesItsDamageFromHealthAndAnEnemyAtNoHealthIsRemoved()
	{
		using GameRun run = new GameRun();
		Session s = OnPlanet(run, "sakari_plains");
		Crewmen c = Disembark(s);
		Enemy bot = PlanetEnemyManager.GetAllEnemies().Single();
		float hp = c.getHealth();
		c.gotHit(2f, c.GetPosition());
		s.Frames(1);
		Assert.Equal(hp - 2f, c.getHealth(), 3);
		bot.gotHit(bot.getHealth() - 1f, bot.GetPosition());
		s.Frames(1);
		Assert.Equal(1f, bot.getHealth(), 3);
		Assert.Contains(bot, PlanetEnemyManager.GetAllEnemies());
		// one 32 by 32 (its art's size; the placeholder is 16 by 16) dies in the medium explosion
		bot.width = bot.height = 32f;
		FContainer map = bot.container;
		bot.gotHit(1f, bot.GetPosition());
		s.Frames(2);
		Assert.Contains(Enumerable.Range(0, map.GetChildCount()), i => map.GetChildAt(i) is FXObject fx && fx.GetChildCount() > 0 && fx.GetChildAt(0) is FSprite sprite && sprite.element.name == "deadexplode_med1");
		s.Frames(120);
		Assert.DoesNotContain(bot, PlanetEnemyManager.GetAllEnemies());
	}

	[Fact]
	public void SellingPaysTheSellCostAndItsCostMoreWhenWanted()
	{
		using GameRun run = new GameRun();
		run.StartHere();
		CRInventoryItem gems = MasterItemGenerator.GenerateInventoryItemByString("inventory_ore");
		BuySellobject offer = new BuySellobject(gems, true, false);
		Assert.Equal(gems.sellCost, offer.getSellPrice(1f, 0f));
		Assert.Equal(gems.sellCost + gems.cost, offer.getSellPrice(1f, offer.cost()));
		Assert.True(gems.sellCost < gems.cost);
	}

	[Fact]
	public void TakingOffLeavesBehindTheCrewNotOnBoard()
	{
		using GameRun run = new GameRun();
		Session s = InSpace(run);
		Ship ship = ShipManager.getShipByIndex(0);
		Crewmen aboard = CrewGenerator.generateRandomHuman();
		aboard.setCurrentShip(ship, 0);
		CrewmenManager.addCrewmanToGame(aboard);
		ship.map.AddChild(aboard);
		aboard.setTotallyAtPosition(ship.getAllRooms()[0].centerPoint);
		PlanetManager.landOnPlanet(ship, MasterItemGenerator.generatePlanetLevelByString("sakari_plains"));
		SceneManager.switchToNewScene(PlanetManager.getInstance());
		s.Frames(900);
		Do(s, "hold DownArrow", "frames 120", "release DownArrow", "frames 60");
		Crewmen left = Disembark(s);
		Click(s, "icon_launch");
		Assert.Contains("\"TAKE OFF?\"", Screen(s));
		Assert.Contains("\"There are 1 \"", Screen(s));
		Do(s, "click " + At(s, "YES"), "frames 1500");
		Assert.False(CrewmenManager.onPlanet);
		Assert.Equal(new[] { aboard.id }, CrewmenManager.getAllCrewmen().Select(c => c.id));
		Assert.NotEqual(left.id, aboard.id);
	}
}
