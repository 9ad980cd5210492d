using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Issue 10: the ship battle, the fleet window, the shipyard and its repairs, and the battle rules.
public class ShipsTests
{
	// tests/Saves/battle.xml: a game saved in a battle with a pirate corvette, the ship with a 20mm Gatling in its
	// first slot, energy given to stations, weapons and engines, one crewman at the tactical and one at the
	// navigation station.
	private static string SavedBattle => File.ReadAllText(Path.Combine(GameRun.RepositoryRoot(), "tests", "Saves", "battle.xml"));

	// Title menu, LOAD GAME, the first save, LOAD.
	private const string LoadFirstSave = "seed 3\nframes 300\nclick 512 324\nframes 60\nclick 348 604\nframes 10\nclick 524 234\nframes 30\n";

	// Exceptions printed by the game, but the one the space map throws on a loaded game
	// (SaveDataManager.GetSavedPlanets: its list of game ids is never filled; not the ships' part).
	private static IEnumerable<string> Exceptions(string errors) =>
		errors.Split("exception in ").Skip(1).Where(e => !e.Contains("SaveDataManager.GetSavedPlanets"));

	[Fact]
	public void ABattleIsFoughtWonSalvagedAndLeft()
	{
		using GameRun run = new GameRun();
		File.WriteAllText(run.Resource("SaveData/save1.xml"), SavedBattle);
		// target the enemy, switch the first gun on (key 1) and fight
		string fight = LoadFirstSave + "click 634 272\nkey Alpha1\nframes 3000\n";
		string battle = run.Play(fight + "screen\nframes 1500\nscreen\nquit\n");
		Assert.Contains("\"SHIP ENCOUNTER\"", battle);
		Assert.Contains("label 528 89 32 16 \"ON\"", battle);
		Assert.Contains("\"Hit hostile Pirate Corvette for", battle);
		Assert.Contains("tactdestroyed", battle);
		Assert.Empty(Exceptions(run.errors));
		// the same battle, then leave the field (X) and look at the money salvaged from the debris
		File.WriteAllText(run.Resource("SaveData/save1.xml"), SavedBattle);
		string after = run.Play(fight + "frames 1500\nkey X\nframes 2400\nscreen\nkey I\nframes 30\nscreen\nquit\n");
		Assert.DoesNotContain("\"SHIP ENCOUNTER\"", after);
		Assert.Contains("\"DY: $50\"", after);
	}

	[Fact]
	public void TheFleetWindowRenamesTheShipAndMovesItsGun()
	{
		using GameRun run = new GameRun();
		File.WriteAllText(run.Resource("SaveData/save1.xml"), SavedBattle.Replace("<hostile>true</hostile>", "<hostile>false</hostile>"));
		// F opens the window with the gun in the first of three weapon slots; click the ship's name and type
		string commands = LoadFirstSave + "key F\nframes 60\nmouse 328 676\nframes 2\nclick 328 676\nframes 5\n";
		foreach (char c in "ROCI")
		{
			commands += "key " + c + "\n";
		}
		// drag the gun from the first weapon slot to the second
		commands += "key Return\nframes 5\nmouse 24 260\nframes 2\nhold Mouse0\nframes 3\nmouse 141 260\nframes 3\nrelease Mouse0\nframes 10\nscreen\nquit\n";
		string screen = run.Play(commands);
		Assert.Contains("\"SHIP LOADOUT\"", screen);
		Assert.Contains("label 328 676 64 16 \"roci\"", screen);
		Assert.Contains("sprite 141 260 32 32 20mmgat", screen);
		Assert.DoesNotContain("sprite 24 260 32 32 20mmgat", screen);
		// the HUD's weapon list shows the gun in its second row
		Assert.Contains("label 394 65 192 16 \"20mm Gatling\"", screen);
		Assert.Empty(Exceptions(run.errors));
	}
}
