using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

// New game and intro, tutorial, in-game menu, save, load and delete, game over, finale and credits.
public class StoryTests
{
	// Title NEW GAME, the intro's first line, ESC to its last scene, a click into the tutorial planet.
	private const string NewGameToTutorial = "frames 300\nclick 512 364\nframes 300\nscreen\nkey Escape\nframes 400\nscreen\nclick 500 300\nframes 600\nscreen\n";

	// With the tutorial once finished (t=1), the title's NEW GAME asks to skip it: YES starts in space.
	private const string NewGameInSpace = "frames 300\nclick 512 364\nframes 30\nclick 458 344\nframes 300\n";

	// ESC opens the in-game menu, SAVE GAME, slot N, SAVE.
	private static string SaveInto(int slot) => "key Escape\nframes 120\nclick 524 404\nframes 120\nclick 512 " + (560 - (slot - 1) * 124) + "\nframes 10\nclick 524 234\nframes 60\n";

	// Title LOAD GAME, slot 1, LOAD.
	private const string LoadSlot1 = "frames 300\nclick 512 324\nframes 120\nclick 512 580\nframes 10\nclick 524 234\nframes 300\n";

	private static void MaySkipTutorial(GameRun run)
	{
		string settings = run.Resource("PlayerPrefs/settings.txt");
		// t=1 is put in front of the settings already written, so the title asks to skip the
		// tutorial; the file must already exist.
		File.WriteAllText(settings, "t=1 " + File.ReadAllText(settings));
	}

	/// <summary>
	/// A missing node gives null, so a path absent from both saves still compares equal.
	/// </summary>
	private static string Node(string file, string path) => Load(file).SelectSingleNode(path)?.OuterXml;

	private static XmlDocument Load(string file)
	{
		XmlDocument doc = new XmlDocument();
		doc.Load(file);
		return doc;
	}

	[Fact]
	public void ANewGameRunsTheIntroAndEscapeSkipsItIntoTheTutorial()
	{
		using GameRun run = new GameRun();
		string screen = run.Play(NewGameToTutorial + "quit\n");
		Assert.Contains("\"Space. A vast and dangerous abyss...\\n(click to continue)\"", screen);
		Assert.Contains("\"A new passion is now lit within human hearts.\"", screen);
		Assert.Contains("\"Time for this crewmen to \"", screen);
		Assert.Equal("", run.errors);
	}

	// The planet half of the tutorial played through: Tab selects the crewman, who walks to the local and takes his job
	// (a drone joins), then "We're ready"; both are dragged into one selection, walked to the ship and boarded: level 1, in
	// space, where Cpt. Edward takes navigation (2).
	[Fact]
	public void TheTutorialPlanetEndsInSpaceOnceTheCrewmanAndTheDroneBoard()
	{
		using GameRun run = new GameRun();
		Session session = run.StartHere();
		GameRun.Play(session, NewGameToTutorial + "key Tab\nframes 60\n");
		Assert.Contains("\"You can move selected \"", GameRun.Screen(session));
		GameRun.Play(session, "rclick 900 300\nmouse 512 400\nframes 300\nmouse 1023 400\nframes 20\nmouse 512 400\nframes 10\nrclick 976 -20\nmouse 512 400\nframes 400\n"
			+ "click 380 328\nmouse 512 400\nframes 60\nclick 324 328\nmouse 512 400\nframes 120\n");
		// The drone is the second crewman once the local's job is taken.
		Assert.Equal("dronecopter", CrewmenManager.getCrewmanByIndex(1).race);
		GameRun.Play(session, "mouse 1023 400\nframes 10\nmouse 856 60\nhold Mouse0\nframes 5\nmouse 993 -70\nframes 5\nrelease Mouse0\nframes 10\n");
		Assert.Contains("\"Place selected crewmen in \"", GameRun.Screen(session));
		GameRun.Play(session, "mouse 1023 400\nframes 60\nrclick 816 2\nmouse 512 400\nframes 400\nrclick 816 68\nmouse 512 400\nframes 1000\n");
		// Level 2, the space scene and a ship with seven stations follow once both are aboard.
		Assert.Equal(2, TutorialManager.TutorialLevel());
		Assert.IsType<SpaceManager>(SceneManager.currentScene);
		Assert.Equal(7, ShipManager.getShipByIndex(0).getAllStations().Count);
		Assert.Empty(session.exceptions);
	}

	// The title screen in this process with tests/Saves/NAME (a game saved during the tutorial) in save slot 1: the
	// saves an earlier test left in memory deleted as the save screen deletes them, then read again as the game reads them.
	private static Session StartWithSave(GameRun run, string name)
	{
		Session session = run.StartHere();
		// Slots 2 and 3 and the temp save are cleared, and slot 1 is overwritten by the copy, so
		// all four start from this run's files.
		for (int slot = 2; slot <= 3; slot++)
		{
			SaveDataManager.clearSaveData(slot);
		}
		SaveDataManager.clearTempSave();
		File.Copy(Path.Combine(GameRun.RepositoryRoot(), "tests", "Saves", name), run.Resource("SaveData/save1.xml"), true);
		// The saves are read back from disk, as the title's load screen would read them.
		SaveDataManager.loadAllSaveFiles();
		return session;
	}

	// These commands, run again until the condition holds (at most 20 times).
	internal static void Until(Session session, System.Func<bool> done, string commands)
	{
		// The condition is checked before each run: if it is already true nothing runs; if it is
		// still false after 20 runs, the caller's asserts report it.
		for (int i = 0; i < 20 && !done(); i++)
		{
			GameRun.Play(session, commands);
		}
	}

	// The space half of the tutorial played through, from a game saved after the take-off (level 2, the starmap shown):
	// Trenzalore right-clicked on the map, a pirate fighter waits there (3); the crewman (Tab) mans tactical and the guns
	// shoot it down, X leaves (4) and a fire breaks out (5); put out, the abductors hail and fight (6) and wreck the ship
	// onto Trenzalore (7), the crewman its captain there (8), who repairs it and takes off (9). From a game saved back in space (9): the events of 9 to 12
	// dismissed, the pirates' fight left with the engines and stations powered and navigation manned, the Trade Co hail
	// (13), Trade Co flown to and Tradeco Base landed on (14, 15), its trader under the arrow, and the take-off completes it.
	[Fact]
	public void TheTutorialSpaceHalfEndsBackInSpaceWithTheTutorialComplete()
	{
		using GameRun run = new GameRun();
		Session session = StartWithSave(run, "tutorial2.xml");
		// Seed 5 makes the fight, the fire and the events repeat from run to run.
		GameRun.Play(session, "seed 5\n" + LoadSlot1 + "rclick 746 148\nmouse 512 400\nframes 900\nkey Tab\nframes 5\nrclick 268 466\nmouse 400 600\nframes 200\n");
		// The crewman at index 2 is kept, since after the crash he is index 0 and the captain.
		Crewmen player = CrewmenManager.getCrewmanByIndex(2);
		Assert.Equal(3, TutorialManager.TutorialLevel());
		// Keys 1 and 2 switch both guns on.
		GameRun.Play(session, $"click {GameRun.At(GameRun.Screen(session), " shipicon")}\nframes 2\nkey Alpha1\nframes 2\nkey Alpha2\nframes 2\n");
		// Up to 20000 frames for the fighter's destruction to show.
		Until(session, () => GameRun.Screen(session).Contains("tactdestroyed"), "frames 1000\n");
		// This screen is kept to find the fire (flame1) on it.
		string screen = GameRun.Play(session, "key X\nframes 2400\nclick 410 328\nframes 30\nscreen\n");
		Assert.Equal(5, TutorialManager.TutorialLevel());
		GameRun.Play(session, $"click 268 440\nframes 5\nrclick {GameRun.At(screen, "flame1")}\nmouse 400 600\nframes 1200\n");
		Assert.Contains("\"1. Not without a fight.\"", GameRun.Screen(session));
		// the hail answered, the abductors' hits leave the armour at its floor (a quarter): the crash
		GameRun.Play(session, "click 388 328\nframes 10\n");
		// Up to 6000 frames; level 8 is checked again below, since Until stops after 20 runs
		// whether or not it came.
		Until(session, () => TutorialManager.TutorialLevel() == 8, "frames 300\n");
		Assert.Equal(8, TutorialManager.TutorialLevel());
		Assert.Same(player, CrewmenManager.getCrewmanByIndex(0));
		Assert.True(player.isCaptain);
		Assert.DoesNotContain(CrewmenManager.getAllCrewmen(), c => c.firstName == "CPT. Edward");
		// the padd picked up (L closes its log), the crash ship scrolled to and boarded, its navigation and leak repaired, LAUNCH
		GameRun.Play(session, "frames 300\nkey Tab\nframes 5\nrclick 394 160\nmouse 512 400\nframes 400\nkey L\nmouse 1023 400\nframes 60\nmouse 512 400\nrclick 890 196\nframes 900\nrclick 890 196\nframes 600\n"
			+ "click 410 328\nframes 30\nrclick 858 196\nframes 1500\n");
		// ScreenAt finds the ship's first leak on screen; then LAUNCH and YES.
		GameRun.Play(session, $"rclick {StoryFinaleTests.ScreenAt(ShipManager.getShipByIndex(0).getLeaks()[0])}\nframes 1500\nclick 962 708\nframes 60\nclick 458 344\nframes 1500\n");
		Assert.Equal(9, TutorialManager.TutorialLevel());
		Assert.Empty(session.exceptions);

		using GameRun back = new GameRun();
		// A new run starts from the save taken at level 9.
		session = StartWithSave(back, "tutorial9.xml");
		GameRun.Play(session, "seed 3\n" + LoadSlot1 + "click 562 328\nframes 30\nclick 418 328\nframes 30\nclick 506 328\nframes 30\nclick 266 328\nframes 30\nclick 512 400\nframes 60\n"
			+ "click 258 138\nframes 3\nclick 258 138\nframes 3\nclick 258 138\nframes 3\nclick 258 90\nframes 3\nclick 258 90\nframes 3\nclick 346 336\nframes 5\nrclick 186 352\nmouse 400 600\nframes 5\nkey Space\nframes 600\n");
		// X is repeated until the Trade Co hail opens the comms window.
		Until(session, () => UI_Comms.Active(), "key X\nframes 1200\n");
		screen = GameRun.Play(session, "click 420 328\nframes 60\nrclick 796 198\nmouse 512 400\nframes 2000\nscreen\n");
		Assert.Equal(13, TutorialManager.TutorialLevel());
		screen = GameRun.Play(session, $"click {GameRun.At(screen, "icon_planet")}\nframes 100\nscreen\n");
		screen = GameRun.Play(session, $"click {GameRun.At(screen, "dropzone")}\nframes 60\nscreen\n");
		GameRun.Play(session, $"click {GameRun.At(screen, "\"YES\"")}\nframes 900\nclick 306 328\nframes 120\nclick 306 328\nframes 60\nclick 84 48\nframes 30\n");
		Assert.Equal(15, TutorialManager.TutorialLevel());
		// the trader under the arrow: a right click takes the crewman off the ship, a second one to his market
		for (int i = 0; i < 2; i++)
		{
			// At gives the arrow's x and y, and the right click goes 34 pixels less in y than the
			// arrow.
			string[] arrow = GameRun.At(GameRun.Screen(session), "tarrow").Split(' ');
			GameRun.Play(session, $"rclick {arrow[0]} {int.Parse(arrow[1]) - 34}\nmouse 512 400\nframes 900\n");
		}
		Assert.Contains("\"MARKET\"", GameRun.Screen(session));
		// the market closed, the crewman returns (her option), a right click boards her, LAUNCH: back in space
		screen = GameRun.Play(session, "click 202 574\nframes 30\nclick 110 128\nframes 900\nrclick 440 182\nmouse 512 400\nframes 600\nclick 962 708\nframes 1500\nscreen\n");
		Assert.True(TutorialManager.TutorialComplete());
		Assert.Contains("\"ENGINES: 3\"", screen);
		Assert.Contains("\"STATIONS: 3\"", screen);
		// the planet's bar and top bar went with it
		Assert.Single(screen.Split('\n'), l => l.EndsWith(" ui_screentop_new"));
		Assert.DoesNotContain("icon_launch", screen);
		// Completing the tutorial writes t=1 into the settings, so the menu's NEW GAME now asks
		// whether to skip it.
		Assert.Contains(" t=1 ", File.ReadAllText(back.Resource("PlayerPrefs/settings.txt")));
		Assert.Contains("\"Skip tutorial? \"", GameRun.Play(session, "key Escape\nframes 120\nclick 512 448\nframes 120\nscreen\n"));
		Assert.Empty(session.exceptions);
	}

	// A tutorial level is left alone while its event is on screen: loaded at level 9, "Basic Needs" (level 10) stays up
	// and the level with it, until its click moves on to 11.
	[Fact]
	public void ATutorialLevelWaitsWhileItsEventIsOnScreen()
	{
		using GameRun run = new GameRun();
		Session session = StartWithSave(run, "tutorial9.xml");
		GameRun.Play(session, LoadSlot1 + "frames 1000\n");
		Assert.Equal(10, TutorialManager.TutorialLevel());
		Assert.Contains("\"> Understood. Add power to the 'station' area\"", GameRun.Screen(session));
		GameRun.Play(session, "click 562 328\nframes 60\n");
		Assert.Equal(11, TutorialManager.TutorialLevel());
	}

	// Escape or the HUD's save button opens the in-game menu; RETURN closes it, and it stays closed.
	[Fact]
	public void TheInGameMenuOpensOnEscapeOrTheSaveButtonAndReturnClosesIt()
	{
		using GameRun run = new GameRun();
		MaySkipTutorial(run);
		string screen = run.Play(NewGameInSpace + "key Escape\nframes 120\nscreen\nclick 490 404\nframes 60\nscreen\nclick 996 708\nframes 120\nscreen\nclick 490 404\nframes 60\nscreen\nquit\n");
		// Four screens, each with the ship's name once, split into five parts: the menu shows on
		// the first and third and is gone on the second and fourth.
		string[] parts = screen.Split("\"Old Empire Corvette\"");
		Assert.Equal(5, parts.Length);
		Assert.Contains("\"NEW GAME\"", parts[1]);
		Assert.Contains("\"SAVE GAME\"", parts[1]);
		Assert.DoesNotContain("\"NEW GAME\"", parts[2]);
		Assert.Contains("\"NEW GAME\"", parts[3]);
		Assert.DoesNotContain("\"NEW GAME\"", parts[4]);
		Assert.Equal("", run.errors);
	}

	// While the tutorial may not be skipped, the in-game menu's NEW GAME goes straight into the intro, with no question left over it.
	[Fact]
	public void TheInGameMenusNewGameRunsTheIntro()
	{
		using GameRun run = new GameRun();
		// The settings are kept as they were before t=1 and put back after the save, so the second
		// play runs with the skip not offered.
		string settings = File.ReadAllText(run.Resource("PlayerPrefs/settings.txt"));
		MaySkipTutorial(run);
		run.Play(NewGameInSpace + SaveInto(1) + "quit\n");
		File.WriteAllText(run.Resource("PlayerPrefs/settings.txt"), settings);
		string screen = run.Play(LoadSlot1 + "key Escape\nframes 120\nclick 524 448\nframes 300\nscreen\nquit\n");
		Assert.Contains("\"Space. A vast and dangerous abyss...\\n(click to continue)\"", screen);
		Assert.DoesNotContain("\"Skip?\"", screen);
		Assert.Equal("", run.errors);
	}

	// Saving over another game asks first: NO does not select the slot under the NO button (3), which SAVE would write.
	[Fact]
	public void TheInGameMenuSavesIntoASlot()
	{
		using GameRun run = new GameRun();
		MaySkipTutorial(run);
		string screen = run.Play(NewGameInSpace + SaveInto(1) + SaveInto(2) + SaveInto(1) + "click 566 344\nframes 60\nclick 524 234\nframes 60\nscreen\nquit\n");
		Assert.Contains("\"Game saved under file 1\"", screen);
		Assert.Equal("human_corvette_one", Load(run.Resource("SaveData/save1.xml")).SelectSingleNode("/savedata/ships/ship/shipType").InnerText);
		Assert.Equal("blank", Load(run.Resource("SaveData/save3.xml")).DocumentElement.Name);
		Assert.Equal("", run.errors);
	}

	// Saved, restarted with more money at another place, loaded and saved again: the same ship, crew, money and position.
	[Fact]
	public void AfterARestartTheLoadScreenListsTheSlotAndLoadsTheSameGame()
	{
		using GameRun run = new GameRun();
		MaySkipTutorial(run);
		run.Play(NewGameInSpace + SaveInto(1) + "quit\n");
		string save1 = run.Resource("SaveData/save1.xml");
		// These Replace calls need the exact values a new game saves; one that matches nothing
		// changes nothing, and the money check then fails.
		File.WriteAllText(save1, File.ReadAllText(save1).Replace("<money>0</money>", "<money>250</money>")
			.Replace("<starmapX>0</starmapX>", "<starmapX>40</starmapX>").Replace("<starmapY>0</starmapY>", "<starmapY>-30</starmapY>"));
		string captain = Load(save1).SelectSingleNode("/savedata/crew/crewman/FirstName").InnerText;

		// The load screen is looked at once, then slot 1 is loaded and saved into slot 2.
		string screen = run.Play("frames 300\nclick 512 324\nframes 120\nscreen\n" + LoadSlot1 + SaveInto(2) + "quit\n");
		Assert.Contains("\"Captain " + captain + " ", screen);
		Assert.Contains("\"$250\"", screen);
		string save2 = run.Resource("SaveData/save2.xml");
		foreach (string path in new[] { "/savedata/ships", "/savedata/crew/crewman/FirstName", "/savedata/crew/crewman/LastName", "/savedata/money", "/savedata/starmap/starmapX", "/savedata/starmap/starmapY" })
		{
			// Each element is compared whole, by its outer XML.
			Assert.Equal(Node(save1, path), Node(save2, path));
		}
		Assert.Equal("", run.errors);
	}

	// With no save yet the slots are written blank: the load screen lists three blank slots and LOAD loads nothing.
	[Fact]
	public void AnEmptySlotIsBlankAndLoadsNothing()
	{
		using GameRun run = new GameRun();
		string screen = run.Play(LoadSlot1 + "screen\nquit\n");
		Assert.Contains("\"-LOAD SAVE DATA-\"", screen);
		// A Split gives one part more than the occurrences, so this counts three Blank labels.
		Assert.Equal(3, screen.Split("\"Blank\"").Length - 1);
		// With no save yet, the file is written as an empty blank element.
		Assert.Equal("<blank />", File.ReadAllText(run.Resource("SaveData/save1.xml")));
		Assert.Equal("", run.errors);
	}

	[Fact]
	public void ADeletedSlotIsBlank()
	{
		using GameRun run = new GameRun();
		MaySkipTutorial(run);
		run.Play(NewGameInSpace + SaveInto(1) + "quit\n");
		// Slot 1, DELETE, NO, DELETE again, YES: the NO leaves the save, the YES blanks it.
		string screen = run.Play("frames 300\nclick 512 324\nframes 120\nclick 512 580\nframes 10\nclick 524 190\nframes 30\nclick 566 344\nframes 60\nclick 524 190\nframes 30\nclick 458 344\nframes 60\nscreen\nquit\n");
		Assert.DoesNotContain("\"Captain ", screen);
		Assert.Equal(3, screen.Split("\"Blank\"").Length - 1);
		Assert.Equal("blank", Load(run.Resource("SaveData/save1.xml")).DocumentElement.Name);
		Assert.Equal("", run.errors);
	}

	// On a planet the menu has no space scene: the HUD's save button opens it, F8 quick saves into the loaded slot, and DELETE rebuilds the save screen.
	[Fact]
	public void OnAPlanetF8QuickSavesAndTheSaveScreenDeletes()
	{
		using GameRun run = new GameRun();
		MaySkipTutorial(run);
		run.Play(NewGameInSpace + SaveInto(1) + "quit\n");
		string save1 = run.Resource("SaveData/save1.xml");
		// The save is moved onto Sakari's colony, so it loads on the planet.
		File.WriteAllText(save1, File.ReadAllText(save1).Replace("<atPlanet>false</atPlanet>", "<atPlanet>true</atPlanet><onplanet><name>sakari_colonya</name></onplanet>"));
		string screen = run.Play(LoadSlot1 + "frames 300\nclick 996 708\nframes 120\nscreen\nclick 490 404\nframes 60\nkey F8\nframes 30\nscreen\n" + "key Escape\nframes 120\nclick 524 404\nframes 120\nclick 512 560\nframes 10\nclick 524 190\nframes 30\nclick 458 344\nframes 60\nscreen\nquit\n");
		Assert.Contains("\"NEW GAME\"", screen);
		Assert.Contains("\"Game saved under file 1\"", screen);
		Assert.Equal(3, screen.Split("\"Blank\"").Length - 1);
		Assert.Equal("blank", Load(save1).DocumentElement.Name);
		Assert.Equal("", run.errors);
	}

	// A crew wiped out on a planet (here all dead as the saved game loads on Trenzalore) or in space: the dead crew's
	// notice, the game over screen with its skeleton or its galaxy, whose click starts again from the last save.
	[Theory]
	[InlineData("<onplanet><name>tutorialLevel</name></onplanet>", "gameover_skeleton")]
	[InlineData("", "galaxy")]
	public void ACrewWipedOutShowsTheGameOverScreenWhoseClickStartsAgain(string onplanet, string ending)
	{
		using GameRun run = new GameRun();
		MaySkipTutorial(run);
		run.Play(NewGameInSpace + SaveInto(1) + "quit\n");
		string save1 = run.Resource("SaveData/save1.xml");
		// Every health in the save is set to 0, and the onplanet element, when given, goes after
		// the crew so the loaded game starts on Trenzalore.
		File.WriteAllText(save1, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(save1), "<health>\\d+</health>", "<health>0</health>")
			.Replace("</crew>", "</crew>" + onplanet));
		string screen = run.Play("seed 1\n" + LoadSlot1 + "frames 300\nscreen\nclick 306 328\nframes 200\nscreen\nclick 500 400\nframes 300\nscreen\nquit\n");
		// Exactly one MISSION OVER: the notice comes before it and the restarted game after.
		string[] parts = screen.Split("\"MISSION OVER\"");
		Assert.Equal(2, parts.Length);
		Assert.Contains("\"Dead Crew\"", parts[0]);
		Assert.Contains(ending, parts[0]);
		Assert.Contains("\"Dead Crew\"", parts[1]);
		Assert.Equal("", run.errors);
	}

	// A fleet lost in a fight whose crew dies first (tests/Saves/battle.xml, its crew at health 0, its armour at 2: a
	// crewman who dies in a fight raises no notice, the pirate shoots the ship down): the alert, a click to the fleet's
	// game over screen, whose click starts again from the last save.
	[Fact]
	public void AFleetLostShowsTheGameOverScreenWhoseClickStartsAgain()
	{
		using GameRun run = new GameRun();
		// Every health is set to 0 and the armor to 2, so the pirate's fire ends the fleet.
		File.WriteAllText(run.Resource("SaveData/save1.xml"), System.Text.RegularExpressions.Regex.Replace(ShipsTests.SavedBattle, "<health>\\d+</health>", "<health>0</health>")
			.Replace("<armor>100</armor>", "<armor>2</armor>"));
		string screen = run.Play("seed 5\n" + LoadSlot1 + "frames 900\nscreen\nclick 500 400\nframes 200\nscreen\nclick 500 400\nframes 100\nscreen\nquit\n");
		string[] parts = screen.Split("\"MISSION OVER\"");
		Assert.Equal(2, parts.Length);
		Assert.Contains("\"Fleet Lost\"", parts[0]);
		Assert.Contains("\"Your fleet has been destroyed.", parts[1]);
		Assert.Contains("\"Old Empire Corvette\"", parts[1]);
		Assert.Equal("", run.errors);
	}
}

public class StoryFinaleTests
{
	internal static string ScreenAt(FNode node)
	{
		// The node's origin, in stage coordinates centred on the screen, is shifted by half the
		// screen and scaled to display pixels; at scale 1 on 1024 by 768 the centre gives "512
		// 384".
		UnityEngine.Vector2 g = node.LocalToGlobal(UnityEngine.Vector2.zero);
		return (int)((g.x + Futile.screen.halfWidth) * Futile.screen.displayScale) + " " + (int)((g.y + Futile.screen.halfHeight) * Futile.screen.displayScale);
	}

	// A new game in space (the tutorial skipped), saved with these elements' values and loaded.
	private static Session SavedInSpace(GameRun run, params string[][] values)
	{
		Session session = run.StartHere();
		SceneManager.switchToNewScene(new SpaceManager(true));
		session.Frames(120);
		run.SaveAndLoad(session, values);
		return session;
	}

	// A game saved at map level 4 once the General's ship is beaten ("finale" event, the Zoo's second zone), at the
	// Zoo, its crewman armed: the planet view lands on the General's zone (Zoo_end, final.tmx); the crewman walks
	// to the General's NPC and talks (989: the last level), who turns into the General. Each form is brought down
	// to 12 health for the crewman to finish (988 evolves him, 987 gives up); killed, he ends the game: the closing
	// line, a click, the credits of the Starfox minigame (TextFiles/credits.txt), ESC back to space.
	[Fact]
	public void TheFinaleIsLandedOnFromTheStarmapAndTheGeneralBeatenLeadsToTheCredits()
	{
		using GameRun run = new GameRun();
		UnityEngine.Random.InitState(1);
		Session session = SavedInSpace(run, new[] { "events", "finale" }, new[] { "planetZones", "The Zoo=2*" }, new[] { "maplevel", "4" }, new[] { "starmapX", "200" }, new[] { "starmapY", "330" },
			new[] { "atPlanet", "true" }, new[] { "health", "200" }, new[] { "healthOG", "200" }, new[] { "gun", "gun_boltgun" });
		// The planet icon, the drop zone, then YES: the landing goes as on any planet.
		string screen = GameRun.Play(session, "click 512 278\nframes 100\nscreen");
		screen = GameRun.Play(session, "click " + GameRun.At(screen, "dropzone", "592 548") + "\nframes 60\nscreen");
		screen = GameRun.Play(session, "click " + GameRun.At(screen, "\"YES\"") + "\nframes 900\nscreen");
		Assert.Equal("finale", PlanetManager.getLevel().area.saveString);
		NPC general = PlanetManager.getLevel().area.npcs.Single(n => n.canTalk && n.name == "finale");
		GameRun.Play(session, "click " + GameRun.At(screen, "crewui_plate") + "\nframes 5\nrclick 800 384\nframes 600");
		// At most 20 tries, each scrolling right and right-clicking the General, until comms
		// opens.
		for (int i = 0; i < 20 && !UI_Comms.Active(); i++)
		{
			GameRun.Play(session, "hold RightArrow\nframes 20\nrelease RightArrow\nrclick " + ScreenAt(general) + "\nframes 200");
		}
		string talks = "";
		// At most 20 rounds while still on the planet: each comms is answered with its first
		// option; otherwise the enemy's health is held at 12 or less so the crewman can finish
		// each form.
		for (int i = 0; i < 20 && SceneManager.currentScene is PlanetManager; i++)
		{
			if (UI_Comms.Active())
			{
				string answer = GameRun.Screen(session).Split('\n').First(l => l.StartsWith("label") && l.Contains("\"1. "));
				talks += answer;
				GameRun.Play(session, "click " + GameRun.At(answer) + "\nframes 60");
			}
			else if (PlanetEnemyManager.GetAllEnemies().Count > 0 && PlanetEnemyManager.GetAllEnemies()[0].getHealth() > 12)
			{
				PlanetEnemyManager.GetAllEnemies()[0].setHealth(12);
			}
			session.Frames(300);
		}
		Assert.Contains("\"1. It ends here.\"", talks);
		Assert.Contains("\"1. Yes.\"", talks);
		Assert.Contains("\"1. It is over.\"", talks);
		Assert.IsType<Outro_load>(SceneManager.currentScene);
		// The planet "game" is marked complete once the General falls.
		Assert.True(StatsAndModiferManager.isPlanetComplete("game"));
		session.Frames(900);
		string outro = GameRun.Screen(session);
		session.Click(500, 400, 0);
		session.Frames(1200);
		string credits = GameRun.Screen(session);
		Assert.Contains("\"The end.\\n(click to continue)\"", outro);
		Assert.Contains("\"THE END\"", credits);
		// Escape leaves the credits straight back to space, with no frames in between.
		session.Key(UnityEngine.KeyCode.Escape);
		Assert.IsType<SpaceManager>(SceneManager.currentScene);
		Assert.Empty(session.exceptions);
	}

	// The General's ship fight lost: MISSION OVER starts again from the save made as the fight began, in that fight
	// (the save holds it not yet hostile), and his ship brought down there sends his hail.
	[Fact]
	public void TheGeneralsFightLostStartsAgainInThatFight()
	{
		using GameRun run = new GameRun();
		Session session = SavedInSpace(run, new[] { "maplevel", "4" }, new[] { "starmapX", "200" }, new[] { "starmapY", "330" }, new[] { "atPlanet", "true" });
		// Choosing "1. We will see." starts the fight; the player's ship is then left to be shot
		// down.
		GameRun.Play(session, "click " + GameRun.At(GameRun.Screen(session), "\"1. We will see.\"") + "\nframes 60");
		StoryTests.Until(session, () => ShipManager.getShipByIndex(0).dead, "frames 300\n");
		// MISSION OVER, a click to start again, then 600 frames back in the fight, now hostile.
		GameRun.Play(session, "click 500 400\nframes 200\nclick 500 400\nframes 600");
		Assert.True(UI_Combat.Active() && EnemyShipManager.isHostile);
		// Armor 50 on the General's ship brings his hail within 60 frames.
		EnemyShipManager.getEnemyByIndex(0).armor = 50;
		session.Frames(60);
		Assert.Contains("\"1. We are coming.\"", GameRun.Screen(session));
		Assert.Empty(session.exceptions);
	}
}

// The save rules, on the game's classes: a game saved into a slot and read back, an empty slot, a deleted slot.
public class SaveRulesTests
{
	// A new game in space (the tutorial skipped), with money, a position and a stack in the inventory.
	private static Session GameInSpace(GameRun run)
	{
		Session session = run.StartHere();
		// the slots as this run's files hold them (the statics stay from earlier tests in this process)
		for (int slot = 1; slot <= 3; slot++)
		{
			SaveDataManager.clearSaveData(slot);
		}
		SceneManager.switchToNewScene(new SpaceManager(true));
		session.Frames(120);
		StatsAndModiferManager.clearDY();
		StatsAndModiferManager.addDy(321);
		// Money 321, position (40, -30) and a stack of 7 are the values the save tests compare
		// after reading back.
		StarmapManager.currentMapPos = new UnityEngine.Vector2(40, -30);
		CRInventoryItem scrap = MasterItemGenerator.GenerateInventoryItemByString("inventory_scrap");
		scrap.numberInStack = 7;
		UI_Inventory.AddItem(scrap);
		return session;
	}

	[Fact]
	public void ASavedGameReadsBackEqual()
	{
		using GameRun run = new GameRun();
		GameInSpace(run);
		// The game is written to slot 2, all files are read again and slot 2 is selected, so the
		// getters below read from that file.
		SaveDataManager.saveGameDataToNewFile(2);
		SaveDataManager.loadAllSaveFiles();
		SaveDataManager.aSaveFileWasSelected(2);
		Assert.True(SaveDataManager.save2Occupied());
		Assert.Equal(321, SaveDataManager.getCurrentDy());
		Assert.Equal(new UnityEngine.Vector2(40, -30), SaveDataManager.getCurrentShipStarmapPosition());
		Assert.Equal(CrewmenManager.getAllCrewmen().Select(c => c.firstName + " " + c.lastName), SaveDataManager.loadandGenerateCrewmenData().Select(c => c.firstName + " " + c.lastName));
		Assert.Equal(ShipManager.getAllShips().Select(s => s.shipName), SaveDataManager.getSavedShips().Select(s => s.shipName));
		Crewmen captain = CrewmenManager.getCrewmanByIndex(0);
		// The load screen's first three strings are the ship's name, the captain's name and the
		// money.
		Assert.Equal(new[] { ShipManager.getShipByIndex(0).shipName, captain.firstName + " " + captain.lastName, "321" }, SaveDataManager.getSaveFileInformationStrings(2).Take(3));
	}

	// The reader makes an inventory item from its <name> and then sets the <stack> on it: the name comes first.
	[Fact]
	public void AnInventoryItemIsWrittenNameBeforeStackAndReadsBackItsStack()
	{
		using GameRun run = new GameRun();
		GameInSpace(run);
		SaveDataManager.saveGameDataToNewFile(2);
		XmlDocument doc = new XmlDocument();
		doc.Load(run.Resource("SaveData/save2.xml"));
		XmlNode item = doc.SelectSingleNode("/savedata/inventoryItems/items[name='inventory_scrap']");
		// The child order is checked: name, then stack, index and slot.
		Assert.Equal(new[] { "name", "stack", "index", "slot" }, item.ChildNodes.Cast<XmlNode>().Select(n => n.Name));
		SaveDataManager.loadAllSaveFiles();
		SaveDataManager.aSaveFileWasSelected(2);
		Assert.Equal(7, SaveDataManager.loadAndGetInventoryItems().Single(i => i.saveName == "inventory_scrap").numberInStack);
	}

	// The temp save (landing, take-off, end of combat) stays in memory as slot 4: the load screen lists it and loads it.
	[Fact]
	public void TheTempSaveIsListedAndLoadedButNotWritten()
	{
		using GameRun run = new GameRun();
		Session session = GameInSpace(run);
		string captain = CrewmenManager.getCrewmanByIndex(0).firstName + " " + CrewmenManager.getCrewmanByIndex(0).lastName;
		SaveDataManager.tempSaveGame();
		Futile.stage.AddChild(new SaveFileScreen(true));
		session.Frames(120);
		string screen = string.Join("\n", session.Screen());
		Assert.Contains("\"-Last Temp Save-\"", screen);
		Assert.Contains("\"Captain " + captain + "\"", screen);
		// No file with 4 in its name exists, so the temp save is never written to disk.
		Assert.Empty(Directory.GetFiles(run.Resource("SaveData"), "*4*"));
		FContainer before = SceneManager.currentScene;
		// The temp save's entry, then LOAD.
		session.Click(512, 182, 0);
		session.Frames(10);
		session.Click(524, 234, 0);
		session.Frames(300);
		Assert.Equal(4, SaveDataManager.currentFileNo);
		// Loading builds a new scene, even for the same game.
		Assert.NotSame(before, SceneManager.currentScene);
		Assert.Equal(captain, CrewmenManager.getCrewmanByIndex(0).firstName + " " + CrewmenManager.getCrewmanByIndex(0).lastName);
		Assert.Equal(321, StatsAndModiferManager.getDY());
	}
}
