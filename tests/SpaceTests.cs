using System.IO;
using Xunit;

// The space scene, reached by loading a saved game (tests/SpaceSave.xml: one corvette at Sol, its
// captain, no energy allotted) through the title's LOAD GAME. On the HUD (screen pixels): the energy buttons
// ENGINES -/+ at (34|258, 138), STATIONS -/+ at (34|258, 90), WEAPONS -/+ at (34|258, 42); the captain at
// (698, 340), the navigation station at (186, 356); on the starmap Sol under the ship at (786, 128), Sakari at
// (866, 168).
public class SpaceTests
{
	/// <summary>
	/// Title LOAD GAME, slot 1, LOAD, then 300 frames for the space scene.
	/// </summary>
	private const string Load = "frames 300\nclick 512 324\nframes 100\nclick 364 590\nframes 20\nclick 524 234\nframes 300\n";
	/// <summary>
	/// Two STATIONS + clicks, since the save allots no energy, then the captain is sent to
	/// navigation with 600 frames to walk there.
	/// </summary>
	private const string ManNavigation = "click 258 90\nframes 5\nclick 258 90\nframes 5\nclick 698 340\nframes 10\nrclick 186 356\nframes 600\n";
	private static readonly string NineEngines = string.Concat(System.Linq.Enumerable.Repeat("click 258 138\nframes 5\n", 9));

	private static GameRun WithSave()
	{
		GameRun run = new GameRun();
		// The SaveData folder is made first, since File.Copy does not create it; without
		// overwrite, the copy throws if save1 already exists.
		Directory.CreateDirectory(run.Resource("SaveData"));
		File.Copy(Path.Combine(GameRun.RepositoryRoot(), "tests", "SpaceSave.xml"), run.Resource("SaveData/save1.xml"));
		return run;
	}

	[Fact]
	public void TheShipTravelsToAnotherSystemOnlyWithEnginePower()
	{
		using GameRun run = WithSave();
		// Seed 1 is used in both plays, so both runs open on the same map.
		string unpowered = run.Play("seed 1\n" + Load + "screen\n" + ManNavigation + "rclick 866 168\nframes 1500\nscreen\nquit\n");
		Assert.Contains("sprite 450 390 640 224 ship_human_corvette2", unpowered);
		Assert.Contains("human_mhead_tan_stand", unpowered);
		Assert.Contains("crewicon_captain", unpowered);
		Assert.Contains("\"Old Empire Corvette\"", unpowered);
		Assert.Contains("\"ENGINES: 0\"", unpowered);
		Assert.DoesNotContain("\"PLANET VIEW\"", unpowered);
		// the map follows the ship: Sakari stays where it was
		Assert.Equal(unpowered.Split("stars_red").Length, unpowered.Split("sprite 866 168 32 32 stars_red").Length);
		Assert.Equal("", run.errors);

		// arrived; then CENTER LOCK (the map's bottom right) off, the arrow keys move the map
		string powered = run.Play("seed 1\n" + Load + NineEngines + ManNavigation + "rclick 866 168\nframes 1500\nscreen\n"
			+ "click 990 34\nframes 5\nmouse 786 128\nhold RightArrow\nframes 30\nrelease RightArrow\nframes 5\nscreen\nquit\n");
		Assert.Contains("\"ENGINES: 9\"", powered);
		Assert.Contains("sprite 786 128 32 32 stars_red", powered);
		Assert.Contains("sprite 734 128 32 32 stars_red", powered);
		Assert.Contains("\"PLANET VIEW\"", powered);
		Assert.Equal("", run.errors);
	}

	// A new game from the in-game menu, with the tutorial skipped (offered once settings say t=1): the corvette, a
	// new captain, the HUD and the starmap, in orbit at Trade Co. Seeded, as the new captain's random last name may be the saved one's.
	[Fact]
	public void ANewGameWithTheTutorialSkippedStartsInSpace()
	{
		using GameRun run = WithSave();
		// The settings are written whole with t=1, so NEW GAME asks whether to skip the tutorial.
		File.WriteAllText(run.Resource("PlayerPrefs/settings.txt"), "w=1024 h=768 s=20 m=20 f=0 l=0 i=0 e=1 p=1 t=1");
		// Escape, NEW GAME, then YES to skip the tutorial.
		string screen = run.Play("seed 2\n" + Load + "key Escape\nframes 60\nclick 512 448\nframes 30\nclick 458 344\nframes 300\nscreen\nquit\n");
		Assert.Contains("ship_human_corvette2", screen);
		Assert.Contains("crewicon_captain", screen);
		Assert.Contains("\"ENGINES: 0\"", screen);
		Assert.Contains("sprite 856 178 32 32 stars_red", screen);
		Assert.Contains("\"PLANET VIEW\"", screen);
		Assert.DoesNotContain("\"Reyes\"", screen);
		Assert.Equal("", run.errors);
	}

	[Fact]
	public void EnergyMovedBetweenSystemsShowsInTheHud()
	{
		using GameRun run = WithSave();
		// ENGINES + three times and - once gives 2, and STATIONS and WEAPONS get one each; 4 pips
		// taken leaves ENERGY 7.
		string screen = run.Play(Load + "click 258 138\nframes 5\nclick 258 138\nframes 5\nclick 258 138\nframes 5\nclick 34 138\nframes 5\nclick 258 90\nframes 5\nclick 258 42\nframes 60\nscreen\nquit\n");
		Assert.Contains("\"ENGINES: 2\"", screen);
		Assert.Contains("\"STATIONS: 1\"", screen);
		Assert.Contains("\"WEAPONS: 1\"", screen);
		Assert.Contains("\"ENERGY: 7\"", screen);
		Assert.Equal("", run.errors);
	}

	// Space pauses the journey (which arrives in 1500 frames unpaused); F opens the fleet window, as the HUD's
	// "Fleet Equipment (F)" says (F's fast-forward and its button are on planets only); Escape opens the in-game menu.
	[Fact]
	public void SpacePausesFOpensTheFleetAndEscapeTheMenu()
	{
		using GameRun run = WithSave();
		// Paused 10 frames into the journey, the ship has not arrived after the 1500 frames that
		// would otherwise bring it there.
		string screen = run.Play("seed 1\n" + Load + NineEngines + ManNavigation + "rclick 866 168\nframes 10\nkey Space\nframes 1500\nscreen\nkey Space\nframes 10\nkey F\nframes 30\nscreen\nkey F\nframes 10\nkey Escape\nframes 60\nscreen\nquit\n");
		Assert.Contains("\"PAUSED\"", screen);
		Assert.DoesNotContain("\"PLANET VIEW\"", screen);
		Assert.Contains("\"SHIP LOADOUT\"", screen);
		Assert.Contains("\"SAVE GAME\"", screen);
		Assert.Equal("", run.errors);
	}

	// Travelling far, an unknown marker comes up on the map (seed 22); flying into it opens its event, whose
	// "Board" option lands the crew on the asteroid.
	[Fact]
	public void ASpaceEventOffersItsOptionsAndOneChosenHasItsEffect()
	{
		using GameRun run = WithSave();
		string screen = run.Play("seed 22\n" + Load + NineEngines + ManNavigation + "rclick 1000 240\nframes 1500\nrclick 721 139\nframes 600\nscreen\nclick 258 328\nframes 600\nscreen\nquit\n");
		Assert.Contains("\"Stray Asteroid\"", screen);
		Assert.Contains("\"> Board\"", screen);
		Assert.Contains("\"> leave\"", screen);
		Assert.Contains("\"HEALTH: 41\"", screen);
		Assert.Equal("", run.errors);
		// reseeded on the frame that rolls the next event: a Damaged Pod that explodes, whose Rescue costs 20 armor
		screen = run.Play("seed 1\n" + Load + NineEngines + ManNavigation + "rclick 1000 240\nframes 1201\nseed 2325\nframes 201\nrclick 745 140\nframes 600\nclick 258 328\nframes 60\nscreen\nquit\n");
		Assert.Contains("\"Exploded. 20 damage to ship. (Press \"", screen);
		Assert.Contains("\"ARMOR: 80\"", screen);
		Assert.Equal("", run.errors);
	}

	// The rules, in-process in a new game with the tutorial skipped (SpaceManager(true)).
	private static Ship InSpace(GameRun run, out Session session)
	{
		session = run.StartHere();
		SceneManager.switchToNewScene(new SpaceManager(true));
		session.Frames(60);
		return ShipManager.getShipByIndex(0);
	}

	[Fact]
	public void TravelSpeedNeedsAMannedNavigation()
	{
		using GameRun run = new GameRun();
		Ship ship = InSpace(run, out Session session);
		// hasNavigation is set directly, with no crewman: the speed is above 0 only while it is
		// true.
		ship.hasNavigation = true;
		ship.engineEnergy = 3;
		Assert.True(ship.GetTravelSpeed() > 0f);
		ship.hasNavigation = false;
		Assert.Equal(0f, ship.GetTravelSpeed());
	}

	// Each + takes one unit of the ship's free energy into the system, up to 12 pips; - gives it back, up to the
	// ship's maximum.
	[Fact]
	public void EnergyPipsMoveBetweenFreeEnergyAndASystem()
	{
		using GameRun run = new GameRun();
		Ship ship = InSpace(run, out Session session);
		// With one free pip, the first + moves it and the second finds none and changes nothing.
		ship.engineEnergy = 0;
		ship.currentEnergy = 1;
		session.Click(258, 138, 0);
		Assert.Equal((1, 0), (ship.engineEnergy, ship.currentEnergy));
		session.Click(258, 138, 0);
		Assert.Equal((1, 0), (ship.engineEnergy, ship.currentEnergy));
		// At 12 the + does nothing; at energyMax the - still takes a pip from engines, but free
		// energy stays at its maximum.
		ship.engineEnergy = 12;
		ship.currentEnergy = 5;
		session.Click(258, 138, 0);
		Assert.Equal((12, 5), (ship.engineEnergy, ship.currentEnergy));
		ship.currentEnergy = ship.energyMax;
		session.Click(34, 138, 0);
		Assert.Equal((11, ship.energyMax), (ship.engineEnergy, ship.currentEnergy));
	}

	// An event's options each have their own effect: money, damage to the ship, or leaving.
	[Fact]
	public void AnEventOptionHasItsEffect()
	{
		using GameRun run = new GameRun();
		Ship ship = InSpace(run, out Session session);
		// With shields at 0, the 10 damage lands on the armor.
		ship.shields = 0;
		float armor = ship.armor;
		int dy = StatsAndModiferManager.getDY();
		foreach (int option in new[] { 1, 2, 3 })
		{
			// A new event is made each round, since each chosen option closes it.
			CRevent ev = new CRevent();
			ev.isTextEvent = true;
			ev.eventTitle = "Test";
			ev.eventText = "Test";
			ev.numberOfOptions = 3;
			ev.option1 = "Take";
			ev.option2 = "Hit";
			ev.option3 = "Go";
			ev.isGetMoney = true;
			ev.moneyOption = 1;
			ev.amountToDamage = 10;
			ev.isDamagePlayer = true;
			ev.damagePlayerOption = 2;
			ev.isLeave = true;
			ev.leaveOPtion = 3;
			EventsManager.setEvent(ev);
			session.Frames(60);
			Assert.True(UI_Events.Active());
			// The options sit 28 pixels apart: option 1 at y 328, 2 at 300 and 3 at 272.
			session.Click(215, 356 - 28 * option, 0);
			session.Frames(5);
			Assert.False(UI_Events.Active());
		}
		// Over the three rounds only option 1 paid and only option 2 hurt, once each for 10.
		Assert.Equal(dy + 10, StatsAndModiferManager.getDY());
		Assert.Equal(armor - 10, ship.armor);
	}
}
