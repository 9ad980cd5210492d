using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameRun;

// Comms and NPC dialogue, the mission log, and the dialogue rules: goto, requirements, rewards.
// These start a game in space in-process, as a NEW GAME with the tutorial skipped does, then hail, land and
// answer with the mouse as a user does.
public class CommsTests : IDisposable
{
	/// <summary>
	/// An XPath prefix that stops inside the id predicate; every call passes it together with an id
	/// to CommData.dialoagueForId.
	/// </summary>
	const string TalkersPath = "//NPCS/talkers/dialogue[@id='";

	// the windows a test leaves open stay in the statics for the next test of the process
	public void Dispose()
	{
		UI_Comms.Clear();
		UI_Log.Clear();
	}

	// and an encounter too (its Clear saves the game: in the test's directory)
	static void CloseWindows()
	{
		UI_Comms.Clear();
		UI_Log.Clear();
		UI_Combat.Clear();
		// The answer Try it. sets this static to true, and nothing else in these tests clears it
		// before the next one.
		EnemyShipManager.isHostile = false;
	}

	static Session InSpace(GameRun run)
	{
		Session session = run.StartHere();
		CloseWindows();
		SceneManager.switchToNewScene(new SpaceManager(true));
		// 300 frames at the player's 1/60 s a frame are 5 s of game time in the new space scene
		// before the test acts.
		session.Frames(300);
		return session;
	}

	// a dialogue of the test's own file, in the form of TextFiles/commdialogue.xml
	static CommData Dialogue(string responses)
	{
		// Each call overwrites the same file in the working directory, so a test that hails twice
		// reloads the text it wrote last.
		File.WriteAllText("Assets/Resources/TextFiles/testdialogue.xml", "<NPCS><talkers><dialogue id=\"test\">" + responses + "</dialogue></talkers></NPCS>");
		CommData data = new CommData();
		data.dialoagueForId("test", "Assets/Resources/TextFiles/testdialogue.xml", TalkersPath);
		return data;
	}

	static string Hail(Session session, CommData data)
	{
		EventsManager.setEvent(new CRevent { comms = data, hasComms = true });
		// 600 frames, 10 s of game time, before the screen is read.
		session.Frames(600);
		return Screen(session);
	}

	// clicks the label showing this text; returns the screen after the answer is shown
	static string Answer(Session session, string text)
	{
		// A Session.Screen line reads kind, centre x, centre y, width, height, then the text, so
		// fields 1 and 2 are the label's centre: "label 512 300 180 20 \"2. Try it.\"" clicks at
		// 512 300. Contains matches a substring and First takes the earliest match in drawing
		// order, throwing if no label holds the text.
		string[] line = session.Screen().First(l => l.StartsWith("label") && l.Contains(text)).Split(' ');
		session.Click(float.Parse(line[1], CultureInfo.InvariantCulture), float.Parse(line[2], CultureInfo.InvariantCulture), 0);
		session.Frames(600);
		return Screen(session);
	}

	static string ScreenAt(FNode node)
	{
		Vector2 g = node.LocalToGlobal(Vector2.zero);
		// The pixel transform of Session.Print, applied to the node's origin and truncated by the
		// int cast, not rounded: with halfWidth 512, halfHeight 384 and displayScale 1, a node at
		// (-100.7, 50) gives "411 434".
		return (int)((g.x + Futile.screen.halfWidth) * Futile.screen.displayScale) + " " + (int)((g.y + Futile.screen.halfHeight) * Futile.screen.displayScale);
	}

	[Fact]
	public void AShipMetInSpaceHailsAndTheTalkButtonHailsItAgain()
	{
		using GameRun run = new GameRun();
		Session session = InSpace(run);
		// Read before the encounter because reputation is static, so the later check is relative:
		// exactly one point more.
		int pirates = StatsAndModiferManager.getPirateRep();
		// an encounter with a pirate that is not hostile, as UI_Space starts one from a space event; seeded, as it hails
		// only on a roll above 0 of 100
		UnityEngine.Random.InitState(1);
		UI_Combat.beginCombat(new List<string> { "enemy_pirate_corvette" }, false);
		session.Frames(600);
		string screen = Screen(session);
		Assert.Contains("\"SHIP ENCOUNTER\"", screen);
		Assert.Contains("\"COMMUNICATIONS\"", screen);
		Assert.Contains("\"Nice ship. It would be a shame if \"", screen);
		Assert.Contains("\"1. We want no trouble.\"", screen);
		Assert.Contains("\"2. Try it.\"", screen);
		// The peaceful answer closes the window and adds one pirate reputation.
		Assert.DoesNotContain("COMMUNICATIONS", Answer(session, "We want no trouble."));
		Assert.Equal(pirates + 1, StatsAndModiferManager.getPirateRep());
		// TALK, the comms button of the encounter window
		Play(session, $"click {At(screen, "icon_comm")}\nframes 600");
		Assert.Contains("\"2. Try it.\"", Screen(session));
		Answer(session, "Try it.");
		// Dispose clears only comms and log, so the test closes the hostile encounter itself.
		Assert.True(EnemyShipManager.isHostile);
		Assert.Empty(session.exceptions);
		CloseWindows();
	}

	[Fact]
	public void ACrewmanTalksWithAnNPCOnAPlanet()
	{
		using GameRun run = new GameRun();
		Session session = InSpace(run);
		// land at Sol, the Tradeco base, as the crew tests do; select the crewman by his plate
		UI_Space.Main().Map().loadAtPlanet = true;
		string screen = Play(session, "frames 300\nscreen");
		screen = Play(session, $"click {At(screen, "icon_planet")}\nframes 100\nscreen");
		screen = Play(session, $"click {At(screen, "dropzone")}\nframes 60\nscreen");
		screen = Play(session, $"click {At(screen, "\"YES\"")}\nframes 900\nscreen");
		Play(session, $"click {At(screen, "crewui_plate")}\nframes 120");
		// a right click on the NPC takes the crewman off the ship, a second one sends him to talk
		NPC talker = PlanetManager.getLevel().area.npcs.First(n => n.canTalk && n.name == "homebase");
		// The first right click takes the crewman off the ship and the second sends him to talk,
		// 15 s of game time each.
		Play(session, $"rclick {ScreenAt(talker)}\nframes 900");
		screen = Play(session, $"rclick {ScreenAt(talker)}\nframes 900\nscreen");
		Assert.Contains("\"COMMUNICATIONS\"", screen);
		Assert.Contains("\"Welcome home, captain. Need \"", screen);
		Assert.Contains("\"1. Any work for us?\"", screen);
		Assert.Contains("\"3. Goodbye.\"", screen);
		Assert.DoesNotContain("We cleared Xiwang", screen);
		screen = Answer(session, "Any work for us?");
		Assert.Contains("\"1. Take the padd.\"", screen);
		// Counted before the answer so the check after it is relative: the shirt adds one item to
		// the area's drops.
		int drops = PlanetManager.getLevel().area.dropItems.Count;
		screen = Answer(session, "Take the shirt.");
		Assert.Equal(drops + 1, PlanetManager.getLevel().area.dropItems.Count);
		screen = Answer(session, "Take the padd.");
		// The padd answer sets quest item 5 to 1 and the screen then shows the Padd log entry.
		Assert.Equal(1, StatsAndModiferManager.GetQuestItems()[5]);
		Assert.Contains("\"Padd\"", screen);
		Assert.Empty(session.exceptions);
	}

	[Fact]
	public void TheLogListsTheQuestItemAChoiceGaveAndOpensWithItsButtonOrL()
	{
		using GameRun run = new GameRun();
		Session session = InSpace(run);
		// the log button of the HUD opens it, L closes it
		Play(session, $"click {At(Screen(session), "icon_log")}\nframes 300");
		Assert.Contains("\"No Data\"", Screen(session));
		// Key spends two frames, the press and then the release, so L's key-down reaches the game
		// in the first of them.
		session.Key(KeyCode.L);
		CommData gadaad = new CommData();
		gadaad.dialoagueForId("gadaad", "Assets/Resources/TextFiles/commdialogue.xml", TalkersPath);
		Hail(session, gadaad);
		string screen = Answer(session, "We will take that.");
		// In gadaad's dialogue this answer sets quest item 11 to 1 and opens the log on Build
		// Order.
		Assert.Equal(1, StatsAndModiferManager.GetQuestItems()[11]);
		Assert.Contains("\"Build Order\"", screen);
		Assert.Contains("\"A kursha clan on the planet \"", screen);
		Assert.Contains("\"Current Mission Log Item\"", screen);
		// L closes the log, a second L reopens it still listing Build Order, and the last L closes
		// it again.
		session.Key(KeyCode.L);
		session.Frames(60);
		Assert.DoesNotContain("Build Order", Screen(session));
		session.Key(KeyCode.L);
		session.Frames(300);
		Assert.Contains("\"Build Order\"", Screen(session));
		session.Key(KeyCode.L);
		Assert.Empty(session.exceptions);
	}

	[Fact]
	public void AChoiceGoesToTheResponseItNamesAndExitCloses()
	{
		using GameRun run = new GameRun();
		Session session = InSpace(run);
		// goto counts the responses from 0 in file order and 999 ends the talk; choices are
		// numbered from 1 as shown, which is why Leave reads 2. Leave.
		string screen = Hail(session, Dialogue(
			"<response><text>Zero</text><choice><ctext>To two</ctext><goto>2</goto></choice><choice><ctext>Leave</ctext><goto>999</goto></choice></response>" +
			"<response><text>One</text><choice><ctext>Back</ctext><goto>0</goto></choice></response>" +
			"<response><text>Two</text><choice><ctext>To one</ctext><goto>1</goto></choice></response>"));
		Assert.Contains("\"Zero\"", screen);
		Assert.Contains("\"Two\"", Answer(session, "To two"));
		Assert.Contains("\"One\"", Answer(session, "To one"));
		screen = Answer(session, "Back");
		Assert.Contains("\"Zero\"", screen);
		Assert.Contains("\"2. Leave\"", screen);
		Assert.DoesNotContain("COMMUNICATIONS", Answer(session, "Leave"));
	}

	[Fact]
	public void AChoiceThatNeedsItemsIsRefusedUntilTheyAreHeldAndTakesThem()
	{
		using GameRun run = new GameRun();
		Session session = InSpace(run);
		string file = "<response><text>Scrap?</text><choice><ctext>Here is scrap</ctext><itemreq>inventory_scrap*3</itemreq><goto>1</goto></choice><choice><ctext>No</ctext><goto>999</goto></choice></response>" +
			"<response><text>Thanks</text><choice><ctext>Bye</ctext><goto>999</goto></choice></response>";
		string screen = Hail(session, Dialogue(file));
		// Without three scrap the itemreq choice is left off, and No (goto 999) closes the window
		// before the second hail.
		Assert.DoesNotContain("Here is scrap", screen);
		Answer(session, "No");
		Jaltavo.inventory_scrap scrap = new Jaltavo.inventory_scrap();
		scrap.numberInStack = 3;
		// One stack of exactly three, which meets itemreq inventory_scrap*3.
		UI_Inventory.AddItemButCheckStack(scrap);
		Hail(session, Dialogue(file));
		Assert.Contains("\"Thanks\"", Answer(session, "Here is scrap"));
		// The choice takes all three, so no scrap item is left in the inventory.
		Assert.DoesNotContain(UI_Inventory.GetItems(), item => item.saveName == "inventory_scrap");
	}

	[Fact]
	public void AChoiceForACompletePlanetAPlanetLevelOrAMapLevelShowsOnlyThen()
	{
		using GameRun run = new GameRun();
		Session session = InSpace(run);
		string file = "<response><text>Well?</text><choice><ctext>We cleared Testworld</ctext><req>997=Testworld</req><goto>999</goto></choice><choice><ctext>Zone two</ctext><req>996=Testworld*2</req><goto>999</goto></choice>" +
			"<choice><ctext>Map three</ctext><req>994=3</req><goto>999</goto></choice><choice><ctext>No</ctext><goto>999</goto></choice></response>";
		string screen = Hail(session, Dialogue(file));
		Assert.DoesNotContain("We cleared Testworld", screen);
		Assert.DoesNotContain("Zone two", screen);
		Assert.DoesNotContain("Map three", screen);
		Answer(session, "No");
		// These three calls meet the three req forms in turn: planet complete, planet zone level,
		// map level.
		StatsAndModiferManager.addPlanetComplet("Testworld");
		StatsAndModiferManager.adjustPlanetZoneLevel("Testworld", 2);
		StatsAndModiferManager.updateMapLevel(3);
		screen = Hail(session, Dialogue(file));
		Assert.Contains("\"1. We cleared Testworld\"", screen);
		Assert.Contains("Zone two", screen);
		Assert.Contains("Map three", screen);
		Answer(session, "No");
		// At zone 3 and map level 4 both choices are hidden again, so the level has to match, not
		// just be reached.
		StatsAndModiferManager.adjustPlanetZoneLevel("Testworld", 3);
		StatsAndModiferManager.updateMapLevel(4);
		screen = Hail(session, Dialogue(file));
		Assert.DoesNotContain("Zone two", screen);
		Assert.DoesNotContain("Map three", screen);
	}

	[Fact]
	public void MoneyIsGivenOnceAndReputationGoesToTheNamedRace()
	{
		using GameRun run = new GameRun();
		Session session = InSpace(run);
		// Counters are static, so each is read first and checked relative to it.
		int dy = StatsAndModiferManager.getDY();
		int kursha = StatsAndModiferManager.getKurshaRep();
		int anoa = StatsAndModiferManager.getAnoaRep();
		Hail(session, Dialogue("<response><text>Pay day</text><choice><ctext>Pay</ctext><giveDY>50</giveDY><goto>0</goto></choice>" +
			"<choice><ctext>Insult</ctext><addrep>kursha*-2</addrep><goto>0</goto></choice><choice><ctext>Praise</ctext><addrep>anoa*3</addrep><goto>0</goto></choice></response>"));
		Assert.Contains("\"You've already claimed this\"", Answer(session, "Pay"));
		// goto 0 shows the same response again; over two Pay answers DY rises by 50 only once.
		Answer(session, "Pay");
		Assert.Equal(dy + 50, StatsAndModiferManager.getDY());
		Answer(session, "Insult");
		Answer(session, "Praise");
		// addrep takes race*amount: kursha*-2 takes 2 from Kursha reputation and anoa*3 adds 3 to
		// Anoa's.
		Assert.Equal(kursha - 2, StatsAndModiferManager.getKurshaRep());
		Assert.Equal(anoa + 3, StatsAndModiferManager.getAnoaRep());
	}

	[Fact]
	public void AStarmapAnswerRaisesTheMapLevel()
	{
		using GameRun run = new GameRun();
		Session session = InSpace(run);
		Hail(session, Dialogue("<response><text>Coordinates</text><choice><ctext>Take them</ctext><goto>9984</goto></choice></response>"));
		Assert.DoesNotContain("COMMUNICATIONS", Answer(session, "Take them"));
		// The goto 9984 answer closes the window and leaves the map level at 4.
		Assert.Equal(4, StatsAndModiferManager.getMapLevel());
	}

	[Fact]
	public void AnUnknownDialogueShowsAnErrorThatCloses()
	{
		using GameRun run = new GameRun();
		Session session = InSpace(run);
		CommData data = new CommData();
		// commdialogue.xml has no dialogue with id nobody, so the window shows an ERROR text whose
		// Exit This Error choice closes it.
		data.dialoagueForId("nobody", "Assets/Resources/TextFiles/commdialogue.xml", TalkersPath);
		string screen = Hail(session, data);
		Assert.Contains("\"ERROR \"", screen);
		Assert.DoesNotContain("COMMUNICATIONS", Answer(session, "Exit This Error"));
	}
}
