using System;
using System.IO;
using System.Linq;
using Xunit;
using static GameRun;

// The crew aboard, the crew window, hiring at an agency, and the crew rules.
public class CrewTests
{
	// A new game with the tutorial skipped, as the in-game menu's NEW GAME starts it, then the commands.
	static Session Space(GameRun run)
	{
		Session session = run.StartHere();
		UnityEngine.Random.InitState(7);
		SceneManager.switchToNewScene(new SpaceManager(true));
		// 120 frames, 2 s of game time.
		session.Frames(120);
		return session;
	}

	// A second crewman aboard, brought in as the new game brings in the first.
	static Crewmen AddCrewman(string race)
	{
		// Assumes ship 0 exists and has at least one room; the crewman is placed at the centre of
		// its first room, on that ship's map node.
		Ship ship = ShipManager.getShipByIndex(0);
		Crewmen c = CrewGenerator.createRandomHireableCrewmen(race);
		c.setCurrentShip(ship, 0);
		CrewmenManager.addCrewmanToGame(c);
		ship.map.AddChild(c);
		c.setTotallyAtPosition(ship.getAllRooms()[0].centerPoint);
		return c;
	}

	[Fact]
	public void ACrewmanIsSelectedAndSentToManAStation()
	{
		using GameRun run = new GameRun();
		Session session = Space(run);
		string screen = Play(session, "screen");
		string crewman = At(screen, "sprite", "head_", "_stand");
		string navigation = At(screen, "sprite", "station_navigation");
		string[] lines = screen.Split('\n');
		// FindIndex gives -1 when no STATIONS: 0 label is shown, and Take(-1) then yields no
		// lines.
		int stations = Array.FindIndex(lines, l => l.Contains("\"STATIONS: 0\""));
		// The lines above that label, nearest first, so the icon_plus drawn just before it comes
		// first.
		string plus = At(string.Join("\n", lines.Take(stations).Reverse()), "icon_plus");

		screen = Play(session, $"click {plus}\nframes 5\nclick {crewman}\nframes 5\nrclick {navigation}\nframes 600\nscreen");

		Crewmen c = CrewmenManager.getCrewmanByIndex(0);
		Stations station = ShipManager.getShipByIndex(0).getAllStations().First(s => s.isNavigation);
		Assert.Equal(c.id, station.user);
		Assert.True(c.isUsingStation && c.inUse);
		Assert.True(ShipManager.getShipByIndex(0).hasNavigation);
		Assert.Contains("\"STATIONS: 1\"", screen);
		Assert.Contains("powerIn", screen);

		// sent to a fire that then dies for want of air (a hull leak in its room), he is free again
		Ship ship = ShipManager.getShipByIndex(0);
		ship.addFireToRoom(ship.getAllRooms()[0]);
		ShipManager.AddRandomHullLeakToShip(ship);
		// 1500 frames are 25 s of game time for the fire to burn out.
		Play(session, $"rclick {At(Play(session, "screen"), "sprite", "flame")}\nframes 1500");
		Assert.Empty(ship.fires);
		Assert.False(c.inUse);

		// Tab pressed twice with a ship in view that nobody is aboard selects nobody, and the game goes on
		ShipManager.boughtShips.Add(ShipGenerator.generateShipByString("human_corvette_one"));
		session.Frames(5);
		ShipManager.changeCurrentShip(1, false, false);
		// Run on a background thread with a 60 s Join so that a hang fails the assertion instead
		// of stalling the run; IsBackground keeps a stuck thread from holding the process open.
		System.Threading.Thread tabs = new System.Threading.Thread(() => Play(session, "key Tab\nframes 5\nkey Tab\nframes 5")) { IsBackground = true };
		tabs.Start();
		Assert.True(tabs.Join(TimeSpan.FromSeconds(60)));
		Assert.False(CrewmenManager.hasSelectedACrewman());
		Assert.Empty(session.exceptions);
	}

	[Fact]
	public void TheCrewWindowShowsRenamesAndSetsACaptain()
	{
		using GameRun run = new GameRun();
		Session session = Space(run);
		Crewmen first = CrewmenManager.getCrewmanByIndex(0);
		Crewmen second = AddCrewman("anoa");
		// the crew plates opened, the mouse wheel scrolls them: one notch down leaves the second crewman's alone
		string screen = Play(session, "frames 30\nscreen");
		// scroll -1 sets the wheel axis to -0.1 for one frame; after it only one crewui_plate is
		// on screen, and scroll 1 brings both back.
		screen = Play(session, $"click {At(screen, "crewui_toggle")}\nframes 60\nscroll -1\nframes 5\nscreen");
		Assert.Single(screen.Split('\n'), l => l.Contains("crewui_plate"));
		screen = Play(session, "scroll 1\nframes 5\nscreen");
		Assert.Equal(2, screen.Split('\n').Count(l => l.Contains("crewui_plate")));
		screen = Play(session, $"click {At(screen, "icon_crewfile")}\nframes 30\nscreen");

		Assert.Contains("\"" + first.firstName + " " + first.lastName + "\"", screen);
		// Describe writes a label's newlines as \n, hence the escaped form here.
		Assert.Contains("\"RACE: human\\nNOVICE\\nNAVIGATION: 0", screen);
		screen = Play(session, $"mouse {At(screen, "icon_traits_first")}\nframes 30\nscreen");
		Assert.Contains("\"Trailblazer - The first to set foot on a new world.", screen);

		string name = At(screen, "\"" + first.firstName + " " + first.lastName + "\"");
		// hold only queues the press, so LeftShift and A go down in the same frame and type a
		// capital A; each key command presses in one frame and releases in the next, giving Ada,
		// then bell after the first Return.
		screen = Play(session, $"click {name}\nframes 5\nhold LeftShift\nkey A\nrelease LeftShift\nframes 1\nkey D\nkey A\nkey Return\nframes 5\nkey B\nkey E\nkey L\nkey L\nkey Return\nframes 5\nscreen");
		Assert.Contains("\"Ada bell\"", screen);
		// The extra text picks, among the arrows, the one whose screen line holds that number.
		screen = Play(session, $"click {At(screen, "icon_rightarrow", " 167 ")}\nframes 10\nscreen");
		Assert.Contains("\"COMBAT STATION: Navigation\"", screen);
		// autoStation 1 is the value shown as Navigation.
		Assert.Equal(1, first.autoStation);

		screen = Play(session, $"click {At(screen, "icon_rightarrow", " 589 ")}\nframes 10\nscreen");
		Assert.Contains("\"RACE: anoa", screen);
		Play(session, $"click {At(screen, "\"Set Captain\"")}\nframes 10");
		// Set Captain moves the second crewman to index 0 and gives him the captain flag, taking
		// it from the first.
		Assert.Same(second, CrewmenManager.getCrewmanByIndex(0));
		Assert.True(second.isCaptain);
		Assert.False(first.isCaptain);
		Assert.Empty(session.exceptions);
	}

	static string ScreenAt(FNode node)
	{
		UnityEngine.Vector2 g = node.LocalToGlobal(UnityEngine.Vector2.zero);
		return (int)((g.x + Futile.screen.halfWidth) * Futile.screen.displayScale) + " " + (int)((g.y + Futile.screen.halfHeight) * Futile.screen.displayScale);
	}

	[Fact]
	public void AnAgencyOffersCrewmenAndAHiredOneJoins()
	{
		using GameRun run = new GameRun();
		Session session = Space(run);
		StatsAndModiferManager.addDy(2000);
		// the ship waits at Sol, as a game saved there loads
		UI_Space.Main().Map().loadAtPlanet = true;
		string screen = Play(session, "frames 300\nscreen");
		screen = Play(session, $"click {At(screen, "icon_planet")}\nframes 100\nscreen");
		screen = Play(session, $"click {At(screen, "dropzone")}\nframes 60\nscreen");
		screen = Play(session, $"click {At(screen, "\"YES\"")}\nframes 900\nscreen");
		Play(session, $"click {At(screen, "crewui_plate")}\nframes 120");

		NPC agency = PlanetManager.getLevel().area.npcs.First(n => n.isAgency);
		Play(session, $"rclick {ScreenAt(agency)}\nframes 900");
		screen = Play(session, $"rclick {ScreenAt(agency)}\nframes 600\nscreen");
		Assert.Contains("\"HIRE\"", screen);
		string offer = screen.Split('\n').First(l => l.Contains("\"> "));
		// For a label "> Ada Bell - 300", Split('"')[1] is the text, Substring(2) drops "> ", and
		// splitting on " - " gives the name Ada Bell and the price 300.
		string name = offer.Split('"')[1].Substring(2).Split(" - ")[0];
		int price = int.Parse(offer.Split('"')[1].Split(" - ")[1]);

		screen = Play(session, $"click {At(offer)}\nframes 10\nscreen");
		string buy = At(screen, "buyBTN");
		Play(session, $"click {buy}\nframes 60");
		// the hired crewman's offer gone, a click where its HIRE button was hires nobody else
		Play(session, $"click {buy}\nframes 60");
		Assert.Equal(2, CrewmenManager.getAllCrewmen().Count);
		Crewmen hired = CrewmenManager.getCrewmanByIndex(1);
		Assert.Equal(name, hired.firstName + " " + hired.lastName);
		// The assertion takes the money before the added 2000 to be 0.
		Assert.Equal(2000 - price, StatsAndModiferManager.getDY());
		Assert.Empty(session.exceptions);
	}

	static Crewmen Plain(string race)
	{
		Crewmen c = CrewGenerator.createRandomCrewmen(race);
		// Traits drawn at random are cleared, so only the traits the test adds count.
		c.clearTraits();
		return c;
	}

	[Fact]
	public void TraitsChangeExperienceAndMovement()
	{
		using GameRun run = new GameRun();
		run.StartHere();
		STATIONnavigation1_human station = new STATIONnavigation1_human();
		Crewmen plain = Plain("human"), fast = Plain("human"), slow = Plain("human");
		fast.addTrait(new Trait_FastLearner());
		slow.addTrait(new Trait_slowToLearn());
		foreach (Crewmen c in new[] { plain, fast, slow })
		{
			c.usingAStationGetExp(station, false);
		}
		Assert.True(fast.navEXP > plain.navEXP && plain.navEXP > slow.navEXP && slow.navEXP > 0f);
		// the traits add 0.01 to and take 0.01 from the 0.025 a crewman learns at a station
		Assert.Equal(0.4f, (fast.navEXP - plain.navEXP) / plain.navEXP, 3);
		Assert.Equal(0.4f, (plain.navEXP - slow.navEXP) / plain.navEXP, 3);

		Crewmen runner = Plain("human"), sluggard = Plain("human");
		runner.addTrait(new Trait_energetic());
		sluggard.addTrait(new Trait_lethargic());
		foreach (Crewmen c in new[] { plain, runner, sluggard })
		{
			c.moveForward = true;
			// One move with moveForward set; the checks allow a difference only in the fifth
			// decimal place.
			c.move();
		}
		Assert.Equal(plain.xspeed + 0.2f, runner.xspeed, 4);
		Assert.Equal(plain.xspeed - 0.2f, sluggard.xspeed, 4);
	}

	[Fact]
	public void AnUpgradeBoostsHpUpToFourUpgrades()
	{
		using GameRun run = new GameRun();
		run.StartHere();
		Crewmen c = Plain("human");
		float hp = c.GetHpOriginal();
		c.addUpgrade(new Upgrade_hp20());
		Assert.Equal(hp + 20f, c.GetHpOriginal());
		c.addUpgrade(new upgrade_hp50());
		Assert.Equal(hp + 70f, c.GetHpOriginal());
		c.addUpgrade(new Upgrade_hp20());
		c.addUpgrade(new Upgrade_hp20());
		// Five upgrades would add 130; 110 is the sum of the first four, so the fifth is not
		// counted.
		c.addUpgrade(new Upgrade_hp20());
		Assert.Equal(hp + 110f, c.GetHpOriginal());
	}

	[Fact]
	public void ExperienceRaisesSkillLevelsAndRank()
	{
		using GameRun run = new GameRun();
		run.StartHere();
		Crewmen c = Plain("human");
		c.navEXP = 1f;
		// 1.0 EXP raises navigation to level 1 and is spent; 1.5 is not enough at level 1, while 2
		// and then 3 take it to level 3, and rank is then 1.
		c.checkEXPUP();
		Assert.Equal(1, c.getNavigationLevel());
		Assert.Equal(0f, c.navEXP);
		c.navEXP = 1.5f;
		c.checkEXPUP();
		Assert.Equal(1, c.getNavigationLevel());
		c.navEXP = 2f;
		c.checkEXPUP();
		c.navEXP = 3f;
		c.checkEXPUP();
		Assert.Equal(3, c.getNavigationLevel());
		Assert.Equal(1, c.rank);
	}
}
