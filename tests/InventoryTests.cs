/*
 * Covers loot, the inventory and cargo windows, and equipping items. Most tests build the space
 * scene in this process and drive the mouse with command lines through Play. A drag is a sequence
 * of commands: move to the item, hold Mouse0, move to the target, then release, with a few frames
 * between each step so the game sees every stage. Positions are read back from the screen dump
 * with At, so the tests do not depend on where windows happen to open. The inventory's static
 * state is cleared before each scene.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Loot, the inventory and cargo windows and equipment, played in-process: the game starts as
// the in-game menu's "Skip tutorial? Yes" starts it.
public class InventoryTests
{
	/// <summary>
	/// This is the same start-up as EffectTests, with one addition. UI_Inventory keeps its items in
	/// static state that lasts across tests in the process, so it is cleared and given an empty
	/// list before the scene is built.
	/// </summary>
	private static Session StartInSpace(GameRun run, StringWriter errors)
	{
		Session session = run.StartHere();
		session.errors = errors;
		UnityEngine.Random.InitState(3);
		UI_Inventory.Clear();
		UI_Inventory.SetItems(new System.Collections.Generic.List<CRInventoryItem>());
		SceneManager.switchToNewScene(new SpaceManager(true));
		session.Frames(300);
		return session;
	}

	/// <summary>
	/// Command output is discarded here. The tests read the screen with At or Session.Screen
	/// instead.
	/// </summary>
	private static void Play(Session session, string commands)
	{
		foreach (string line in commands.Split('\n'))
		{
			session.Execute(line, TextWriter.Null);
		}
	}

	// the centre of the first thing on screen whose line ends with `what`
	private static string At(Session session, string what)
	{
		// A screen line has the form kind, x, y, then more fields and the text, so words one and
		// two are the position. First throws if no line matches, and that fails the test.
		string[] words = session.Screen().First(line => line.EndsWith(what)).Split(' ');
		return words[1] + " " + words[2];
	}

	[Fact]
	public void TheIKeyOpensTheInventoryOnTheFirstPlanet()
	{
		using GameRun run = new GameRun();
		// This test uses a separate player process. It clicks NEW GAME on the title, presses
		// Escape twice with 600 frames after each press, then presses I.
		string screen = run.Play("frames 300\nclick 512 364\nframes 600\nkey Escape\nframes 600\nkey Escape\nframes 600\nkey I\nframes 30\nscreen\nquit\n");
		Assert.Contains("\"INVENTORY\"", screen);
		Assert.Contains("\"DY: $0\"", screen);
		// Only errors that mention UI_Inventory fail this test. Other standard-error output from
		// the player is tolerated.
		Assert.DoesNotContain("UI_Inventory", run.errors);
	}

	[Fact]
	public void TheInventoryWindowListsItemsAndMovesThemToAShipsCargo()
	{
		using GameRun run = new GameRun();
		StringWriter errors = new StringWriter();
		Session session = StartInSpace(run, errors);
		// Adding a second ship to the fleet is what makes the window show a "Second Cargo" box to
		// drop into.
		Ship second = ShipGenerator.generateShipByString("human_corvette_one");
		second.shipName = "Second";
		ShipManager.addAShipToFleet(second);
		// The three health packs merge into one stack, which the window shows as "3".
		for (int i = 0; i < 3; i++)
		{
			UI_Inventory.AddItemButCheckStack(MasterItemGenerator.GenerateInventoryItemByString("healthpack20"));
		}

		Play(session, "key I\nframes 60");
		string screen = string.Join("\n", session.Screen());
		Assert.Contains("\"INVENTORY\"", screen);
		Assert.Contains("\"Second Cargo\"", screen);
		Assert.Contains("\"3\"", screen);
		string pack = At(session, "inventory_healthpack20");
		// the first slot of the cargo box lies under its title, below the first slot of the inventory
		float cargoY = float.Parse(At(session, "\"Second Cargo\"").Split(' ')[1], CultureInfo.InvariantCulture) - 46;
		Play(session, "mouse " + pack + "\nhold Mouse0\nframes 2\nmouse " + pack.Split(' ')[0] + " " + cargoY + "\nframes 2\nrelease Mouse0\nframes 5");

		// The moved stack stays in UI_Inventory's list but now carries container index 1. Its
		// count of 3 shows that the whole stack moved together.
		CRInventoryItem moved = Assert.Single(UI_Inventory.GetItems());
		Assert.Equal((1, 3), (moved.containerIndex, moved.numberInStack));
		string movedTo = At(session, "inventory_healthpack20");
		Assert.NotEqual(pack, movedTo);

		// dropped outside the windows, it is destroyed once the question is answered
		Play(session, "mouse " + movedTo + "\nhold Mouse0\nframes 2\nmouse 300 600\nframes 2\nrelease Mouse0\nframes 5");
		// Dropping an item outside every window does not remove it immediately. It first opens a
		// DESTROY question, and only YES empties the list.
		Assert.Contains("\"DESTROY\"", string.Join("\n", session.Screen()));
		Play(session, "click " + At(session, "\"YES\"") + "\nframes 5");
		Assert.Empty(UI_Inventory.GetItems());
		Assert.DoesNotContain("inventory_healthpack20", string.Join("\n", session.Screen()));
		Assert.Equal("", errors.ToString());
	}

	// lands the ship on an asteroid, sends the crewman out and to `drop`, dropped near him, as right-clicks would
	private static Crewmen LandAndDrop(Session session, string drop)
	{
		PlanetManager.landOnPlanet(ShipManager.getShipByIndex(0), MasterItemGenerator.generatePlanetLevelByString("asteroidOne"));
		SceneManager.switchToNewScene(PlanetManager.getInstance());
		session.Frames(600);
		Crewmen crewman = CrewmenManager.getCrewmanByIndex(0);
		PlanetLevel level = PlanetManager.getLevel();
		crewman.addPathPoint(level.area.dropPoint);
		crewman.needsPath = true;
		// The crewman has left the ship when his container becomes the planet area's map.
		for (int i = 0; i < 40 && crewman.container != level.area.map; i++)
		{
			session.Frames(30);
		}
		// Replacing the loot list with the single given drop makes generateRandomItemsAtPos
		// produce exactly that item, beside the crewman.
		level.area.lootList = new System.Collections.Generic.List<string> { drop };
		level.generateRandomItemsAtPos(crewman.GetPosition());
		session.Frames(120);
		crewman.addPathPoint(level.area.dropItems[0].GetPosition());
		crewman.needsPath = true;
		for (int i = 0; i < 40 && level.area.dropItems.Count > 0; i++)
		{
			session.Frames(30);
		}
		return crewman;
	}

	[Fact]
	public void LootPickedUpOnAPlanetIsCarriedToTheInventory()
	{
		using GameRun run = new GameRun();
		StringWriter errors = new StringWriter();
		Session session = StartInSpace(run, errors);
		Crewmen crewman = LandAndDrop(session, "drop_standardarmor_head");

		// Walking over the drop puts the item into the crewman's own items and adds an "item"
		// condition. The dropped item also disappears from the area.
		CRInventoryItem carried = Assert.Single(crewman.items);
		Assert.Equal("inventory_armor_standardarmor_helmet", carried.saveName);
		Assert.Contains(crewman.conditions, condition => condition.name == "item");
		Assert.Empty(PlanetManager.getLevel().area.dropItems);

		// the crew window shows it in the crewman's ITEM slot, from where it is dragged into the inventory
		Play(session, "key I\nframes 60\nkey C\nframes 60");
		// The slot is found by the item's sprite name, which differs from its saveName.
		string slot = At(session, "inventory_armor-head-standardarmor");
		// The item is dropped below the INVENTORY title, at the title's x. Pressing C afterwards
		// closes the crew window again.
		Play(session, "mouse " + slot + "\nhold Mouse0\nframes 2\nmouse " + At(session, "\"INVENTORY\"").Split(' ')[0] + " 616\nframes 2\nrelease Mouse0\nframes 5\nkey C\nframes 30");

		// The same item object must arrive in the inventory, and the crewman's "item" condition
		// must go with it.
		Assert.Equal(carried, Assert.Single(UI_Inventory.GetItems()));
		Assert.Empty(crewman.items);
		Assert.DoesNotContain(crewman.conditions, condition => condition.name == "item");
		Assert.Equal("", errors.ToString());
	}

	[Fact]
	public void AGunDraggedOnTheWeaponBoxIsEquippedAndArmourWornRaisesTheCrewmansArmour()
	{
		using GameRun run = new GameRun();
		StringWriter errors = new StringWriter();
		Session session = StartInSpace(run, errors);
		Crewmen crewman = CrewmenManager.getCrewmanByIndex(0);
		UI_Inventory.AddItemButCheckStack(MasterItemGenerator.GenerateInventoryItemByString("inventory_gun_handcannon"));

		// the inventory opened last is on top, so its items can be taken
		Play(session, "key C\nframes 30\nkey I\nframes 30");
		string[] title = At(session, "\"WEAPON\"").Split(' ');
		// The weapon box's slot lies 38 below its title. For example, a title at "600 500" gives
		// "600 462".
		string weapon = title[0] + " " + (float.Parse(title[1], CultureInfo.InvariantCulture) - 38);
		Play(session, "mouse " + At(session, "inventory_gun_handcannon") + "\nhold Mouse0\nframes 2\nmouse " + weapon + "\nframes 2\nrelease Mouse0\nframes 10");
		Assert.Equal("Arm Cannon", crewman.getGun().name);
		Assert.Empty(UI_Inventory.GetItems());
		Assert.Contains("status_handcannon", string.Join("\n", session.Screen()));

		// a helmet dragged on the head slot, at the top of the figure's art (characterStatus), is worn
		CRInventoryItem helmet = MasterItemGenerator.GenerateInventoryItemByString("inventory_armor_standardarmor_helmet");
		// The armour piece is built from the helmet separately, so the expected armour value and
		// status image come from the game's own data.
		CrewArmor piece = MasterItemGenerator.generateArmorByString(helmet.stringForItem(), 0);
		UI_Inventory.AddItemButCheckStack(helmet);
		Play(session, "key I\nframes 30\nkey I\nframes 30");
		string[] figure = At(session, "characterStatus").Split(' ');
		// The head slot is taken to be 90 above the figure's centre.
		string head = figure[0] + " " + (float.Parse(figure[1], CultureInfo.InvariantCulture) + 90);
		Play(session, "mouse " + At(session, "inventory_armor-head-standardarmor") + "\nhold Mouse0\nframes 2\nmouse " + head + "\nframes 2\nrelease Mouse0\nframes 10");
		// The helmet is the only armour worn, so the crewman's armour must equal that piece's
		// value. The status panel shows the same value.
		Assert.Equal(piece.armorValue, crewman.getCurrentArmor());
		string screen = string.Join("\n", session.Screen());
		Assert.Contains("\"ARMOR: " + piece.armorValue + "\"", screen);
		Assert.Contains(piece.getStatusImageString(), screen);
		Assert.Equal("", errors.ToString());
	}
}
