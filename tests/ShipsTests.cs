using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The ship battle, the fleet window, the shipyard and its repairs, and the battle rules.
public class ShipsTests
{
	// tests/Saves/battle.xml: a game saved in a battle with a pirate corvette, the ship with a 20mm Gatling in its
	// first slot, energy given to stations, weapons and engines, one crewman at the navigation station and one
	// idle in the corridor.
	internal static string SavedBattle => File.ReadAllText(Path.Combine(GameRun.RepositoryRoot(), "tests", "Saves", "battle.xml"));

	// Title menu, LOAD GAME, the first save, LOAD.
	private const string LoadFirstSave = "seed 5\nframes 300\nclick 512 324\nframes 60\nclick 348 604\nframes 10\nclick 524 234\nframes 30\n";

	[Fact]
	public void ABattleIsFoughtWonAndLeft()
	{
		using GameRun run = new GameRun();
		string unpowered = SavedBattle.Replace("<usedEN>1</usedEN>", "<usedEN>3</usedEN>").Replace("<eqEN>2</eqEN>", "<eqEN>0</eqEN>");
		File.WriteAllText(run.Resource("SaveData/save1.xml"), unpowered);
		// give the weapons two energy (the HUD's WEAPONS +), target the enemy, switch the first gun on (key 1), send
		// the idle crewman to the tactical station and fight, looking at the screen every 500 frames
		string fight = LoadFirstSave + "click 258 42\nframes 5\nclick 258 42\nframes 5\nclick 634 272\nkey Alpha1\nclick 338 340\nframes 10\nrclick 218 356\n";
		string before = run.Play(LoadFirstSave + "frames 90\nscreen\nclick 258 42\nframes 5\nclick 258 42\nframes 5\nscreen\nquit\n");
		Assert.Contains("\"SHIP ENCOUNTER\"", before);
		Assert.Contains("label 528 149 48 16 \"OFF\"", before);
		Assert.Contains("\"NO POWER\"", before);
		Assert.Contains("\"NO TACTICAL\"", before);
		string battle = run.Play(fight + string.Concat(Enumerable.Repeat("frames 500\nscreen\n", 14)) + "quit\n");
		// the gun is on only while the tactical station is manned (ShipGun.update)
		Assert.Contains("label 528 149 32 16 \"ON\"", battle);
		Assert.Contains("\"Hit hostile Pirate Corvette for", battle);
		Assert.Contains("tactdestroyed", battle);
		Assert.Equal("", run.errors);
		// the same battle won; the navigator, who has left his station for the fire aboard, sent back to it; then
		// leave the field (X)
		File.WriteAllText(run.Resource("SaveData/save1.xml"), unpowered);
		string after = run.Play(fight + "frames 7500\nclick 218 340\nframes 10\nrclick 186 356\nframes 600\nkey X\nframes 2400\nscreen\nquit\n");
		Assert.DoesNotContain("\"SHIP ENCOUNTER\"", after);
	}

	// A new game's corvette armed at Wiegre Station's trader (Yunqi, map level 1): a Particle 1 and a Fridge bought and
	// dragged in the fleet window (F) from the inventory (I) onto the first weapon slot and the blueprint's deck; the ship
	// renamed, the gun moved to the second of three slots and the free scanner station along the deck.
	[Fact]
	public void TheFleetWindowRenamesTheShipAndMovesItsGunAndAStation()
	{
		using GameRun run = new GameRun();
		Session session = NewGameInSpace(run);
		PlanetManager.landOnPlanet(ShipManager.getShipByIndex(0), MasterItemGenerator.generatePlanetLevelByString("wiegre"));
		SceneManager.switchToNewScene(PlanetManager.getInstance());
		session.Frames(900);
		StatsAndModiferManager.clearDY();
		StatsAndModiferManager.addDy(2750);
		// down to the ground, the crewman out of the ship; the view scrolled to the trader, and the crewman to his market
		Do(session, "hold DownArrow", "frames 120", "release DownArrow", "frames 60", "click 84 48", "frames 5", "rclick 800 384", "frames 600");
		RightClickOn(session, PlanetManager.getLevel().area.npcs.Single(n => n.isTrader));
		Click(session, "\"> Particle 1 - 2000\"");
		Click(session, "buyBTN");
		Click(session, "\"> Fridge - 750\"");
		Click(session, "buyBTN");
		Assert.Equal(0, StatsAndModiferManager.getDY());
		// the market closed, the crewman back aboard, LAUNCH; in space the fleet and inventory windows
		Do(session, "click 202 574", "frames 30", "click 110 128", "frames 900");
		Ship ship = ShipManager.getShipByIndex(0);
		RightClickOn(session, ship.background.tiles[ship.background.tiles.Count / 2]);
		Do(session, "click 962 708", "frames 1500", "key F", "frames 60", "key I", "frames 30");
		Drag(session, Find(session, "particleone"), new Vector2(24, 260));
		Drag(session, Find(session, "inv_fridge"), new Vector2(372, 469));
		// click the ship's name and type
		Do(session, "mouse 328 676", "frames 2", "click 328 676", "frames 5");
		foreach (char c in "ROCI")
		{
			Do(session, "key " + c);
		}
		Do(session, "key Return", "frames 5");
		Drag(session, new Vector2(24, 260), new Vector2(141, 260));
		Drag(session, new Vector2(228, 469), new Vector2(324, 469));
		string screen = string.Join("\n", session.Screen());
		Assert.Contains("\"SHIP LOADOUT\"", screen);
		Assert.Contains("label 328 676 64 16 \"roci\"", screen);
		Assert.Contains("sprite 141 260 32 32 particleone", screen);
		Assert.DoesNotContain("sprite 24 260 32 32 particleone", screen);
		Assert.Contains("sprite 370 461 32 32 icon_food1", screen);
		Assert.Contains("sprite 322 461 32 32 icon_scanner1", screen);
		Assert.Empty(session.exceptions);
	}

	// The planet's view scrolled until the node (an NPC, a tile of the ship) is near the middle of the screen, then
	// a right click on it.
	private static void RightClickOn(Session session, FNode npc)
	{
		Do(session, "rclick " + PlanetsTests.Bring(session, npc), "frames 600");
	}

	private static void Drag(Session session, Vector2 from, Vector2 to)
	{
		Do(session, $"mouse {from.x} {from.y}", "frames 2", "hold Mouse0", "frames 3", $"mouse {to.x} {to.y}", "frames 3", "release Mouse0", "frames 10");
	}

	// The centre of the first thing on the screen whose line contains `what`, in the pixels `Click` takes.
	private static Vector2 Find(Session session, string what)
	{
		string[] words = session.Screen().First(l => l.Contains(what)).Split(' ');
		return new Vector2(float.Parse(words[1]), float.Parse(words[2]));
	}

	private static void Do(Session session, params string[] commands)
	{
		foreach (string command in commands)
		{
			session.Execute(command, TextWriter.Null);
		}
	}

	private static void Click(Session session, string what)
	{
		Vector2 at = Find(session, what);
		session.Click(at.x, at.y, 0);
		session.Frames(10);
	}

	// A new game (tutorial skipped) in this process, as the in-game menu starts it; a battle or a shipyard left
	// open by an earlier test in this process is closed first.
	private static Session NewGameInSpace(GameRun run)
	{
		Session session = run.StartHere();
		UI_Combat.Clear();
		UI_Trade.Clear();
		UnityEngine.Random.InitState(2);
		SceneManager.switchToNewScene(new SpaceManager(true));
		session.Frames(300);
		return session;
	}

	[Fact]
	public void AShipyardSellsAShipAndRepairsTheHullForMoney()
	{
		using GameRun run = new GameRun();
		Session session = NewGameInSpace(run);
		StatsAndModiferManager.clearDY();
		StatsAndModiferManager.addDy(50000);
		// a hull hit for 35 (armor 100); landed at Tradeco Base as UI_Space_Planetary lands
		ShipManager.getShipByIndex(0).armor = 65;
		PlanetManager.landOnPlanet(ShipManager.getShipByIndex(0), MasterItemGenerator.generatePlanetLevelByString("homebase"));
		SceneManager.switchToNewScene(PlanetManager.getInstance());
		session.Frames(900);
		// down to the ground, the crewman out of the ship; the view scrolled to the shipyard NPC, and the crewman to him
		Do(session, "hold DownArrow", "frames 120", "release DownArrow", "frames 60", "click 84 48", "frames 5", "rclick 800 384", "frames 600");
		RightClickOn(session, PlanetManager.getLevel().area.npcs.Single(n => n.isShipyard));
		Assert.Contains("\"SHIPYARD\"", string.Join("\n", session.Screen()));
		Click(session, "\"> Human Corvette MKII - 20000\"");
		Click(session, "buyBTN");
		Assert.Contains("\"Human Corvette MKII has been added to our fleet\"", string.Join("\n", session.Screen()));
		Assert.Contains("\"DY: $30000\"", string.Join("\n", session.Screen()));
		// it joins the fleet once the crew is back in space (ShipManager.instanceUpdate)
		Assert.Equal("Human Corvette MKII", ShipManager.boughtShips.Single().shipName);
		Assert.Equal(30000, StatsAndModiferManager.getDY());
		// repair 10, then all of it
		Click(session, "\"REPAIRS\"");
		Click(session, "\"Old Empire\"");
		Click(session, "\"REPAIR 10\"");
		Assert.Equal(75, ShipManager.getShipByIndex(0).armor);
		Assert.Equal(29920, StatsAndModiferManager.getDY());
		Click(session, "\"REPAIR ALL\"");
		Assert.Equal(100, ShipManager.getShipByIndex(0).armor);
		Assert.Contains("\"Current Armor: 100/100\"", string.Join("\n", session.Screen()));
		Assert.True(StatsAndModiferManager.getDY() < 29920);
		Assert.Empty(session.exceptions);
		// not into the fleet of a later test's new game in this process
		ShipManager.boughtShips.Clear();
	}

	// A hostile pirate corvette met in space: the encounter event that UI_Space turns into a battle (asteroids
	// cleared from its field, so that they stop no shot).
	private static Ship MeetAPirate(Session session)
	{
		CRevent encounter = new CRevent();
		encounter.setAsEnemyEvent(new List<string> { "enemy_pirate_corvette" }, true);
		EventsManager.setEvent(encounter);
		session.Frames(2);
		Assert.True(UI_Combat.Active());
		UI_Combat.GetInstance().ClearAsteroids();
		return EnemyShipManager.getEnemyByIndex(0);
	}

	// A shot of this gun from the player's first ship, fired from where the enemy ship is, at it.
	private static void ShootTheEnemy(Session session, string gun)
	{
		TacticalObject target = UI_Combat.GetEnemyByIndex(0);
		TactBullet bullet = MasterItemGenerator.generateShipGunByString(gun).GenerateABullet(target.GetPosition(), target.GetPosition(), false, 0);
		UI_Combat.getAndAddField().AddChild(bullet);
		UI_Combat.GetActiveBullets().Add(bullet);
		session.Frames(1);
	}

	[Fact]
	public void AShotThatReachesAShipDamagesItsShieldsFirstThenItsArmor()
	{
		using GameRun run = new GameRun();
		Session session = NewGameInSpace(run);
		Ship pirate = MeetAPirate(session);
		// the combat music, swapped in after the encounter's sound, is the one the sound manager names
		Assert.Equal(FSoundManager.getMusicAudioSource().clip.name, CRSoundManager.getCurrentMusicString());
		pirate.shields = 2;
		ShootTheEnemy(session, "projectile_one");
		// a 20mm Gatling shot does 3: 2 taken by the shields, 1 by the armor (45)
		Assert.Equal(0, pirate.shields);
		Assert.Equal(44, pirate.armor, 3);
		ShootTheEnemy(session, "projectile_one");
		Assert.Equal(41, pirate.armor, 3);
		// a shot aimed elsewhere leaves it whole
		TacticalObject target = UI_Combat.GetEnemyByIndex(0);
		TactBullet miss = MasterItemGenerator.generateShipGunByString("projectile_one").GenerateABullet(target.GetPosition() + new Vector2(0, 40), target.GetPosition() + new Vector2(40, 40), false, 0);
		UI_Combat.getAndAddField().AddChild(miss);
		UI_Combat.GetActiveBullets().Add(miss);
		session.Frames(60);
		Assert.Equal(41, pirate.armor, 3);
		Assert.Empty(session.exceptions);
	}

	[Fact]
	public void AConditionLastsItsTimeThenLeavesTheShip()
	{
		using GameRun run = new GameRun();
		Session session = NewGameInSpace(run);
		Ship pirate = MeetAPirate(session);
		// a Small EMP shot lays "emp1" on the enemy for 40, counted down by 0.1 at each enemy update (UI_Combat
		// runs three a frame): its guns stop charging meanwhile
		ShootTheEnemy(session, "emp_one");
		session.Frames(2);
		Assert.Equal("emp1", Assert.Single(pirate.getAllShipConditions()).name);
		Assert.True(pirate.EMP);
		float charge = pirate.getGuns()[0].currentCharge;
		session.Frames(110);
		Assert.True(pirate.EMP);
		Assert.Equal(charge, pirate.getGuns()[0].currentCharge);
		session.Frames(30);
		Assert.Empty(pirate.getAllShipConditions());
		Assert.False(pirate.EMP);
		session.Frames(10);
		Assert.True(pirate.getGuns()[0].currentCharge > charge || pirate.getGuns()[0].fired);
		// the Overloader's "slow" on the player's ship takes 2 from its speed for 60
		Ship ship = ShipManager.getShipByIndex(0);
		GUNoverloader overloader = new GUNoverloader();
		ShipManager.getInstance().passConditionToShip(ship, overloader.condition);
		session.Frames(2);
		Assert.Equal(2, ship.navNeg);
		session.Frames(600);
		Assert.Equal(0, ship.navNeg);
		Assert.Empty(session.exceptions);
	}

	[Fact]
	public void TheFleetFleesOnlyOnceTheNavigationHasCalculated()
	{
		using GameRun run = new GameRun();
		Session session = NewGameInSpace(run);
		// engines and stations powered, the crewman at the navigation station: the ship can move
		Ship ship = ShipManager.getShipByIndex(0);
		ship.systemEnergy = 6;
		ship.engineEnergy = 4;
		CrewmenManager.getCrewmanByIndex(0).GoAndAttackAStation(ship.getAllStations().First(s => s.isNavigation));
		session.Frames(600);
		Assert.True(ship.GetTravelSpeed() > 0);
		MeetAPirate(session);
		UI_Combat.GetInstance().runCounter = 5;
		session.Key(KeyCode.X);
		session.Frames(600);
		Assert.True(UI_Combat.Active());
		Assert.Contains("\"CAN'T FLEE\"", string.Join("\n", session.Screen()));
		// 5 counts down at 0.6 a second; then X takes the ship to the nearest edge of the field, out of the battle
		session.Frames(300);
		Assert.True(UI_Combat.GetInstance().runCounter <= 0);
		session.Key(KeyCode.X);
		session.Frames(1200);
		Assert.False(UI_Combat.Active());
		Assert.False(EventsManager.hasEvent());
		Assert.Empty(session.exceptions);
	}

	[Fact]
	public void ADestroyedShipLeavesDebrisAndAShipReachingAPieceSalvagesIt()
	{
		using GameRun run = new GameRun();
		Session session = NewGameInSpace(run);
		// a pirate without its guns, its shots gone (a shot breaks the piece it meets)
		Ship pirate = MeetAPirate(session);
		pirate.removeGun(0);
		pirate.removeGun(1);
		UI_Combat.GetActiveBullets().ForEach(b => b.cleanup());
		UI_Combat.GetActiveBullets().Clear();
		pirate.armor = 0;
		session.Frames(60);
		Assert.True(pirate.dead);
		Assert.True(EnemyShipManager.HasVictory());
		Assert.Equal(pirate.debrisAmount, pirate.getDebris().Count);
		Assert.All(pirate.getDebris(), d => Assert.Same(UI_Combat.getAndAddField(), d.container));
		// the player's ship flies onto a piece holding repair plates
		CRDebris piece = pirate.getDebris()[0];
		piece.setDebrisItem("armorplates", "repair plates");
		UI_Combat.GetPlayerByIndex(0).SetPosition(piece.GetPosition());
		session.Frames(2);
		Assert.DoesNotContain(piece, pirate.getDebris());
		Assert.Contains(UI_Inventory.GetItems(), i => i.saveName == "armorplates");
		Assert.Empty(session.exceptions);
	}
}
