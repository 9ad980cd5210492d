/*
 * Checks three kinds of game behaviour in this process: timed status conditions on a crewman,
 * mouse selection of crewmen, and explosion and text effects that remove themselves. Each test
 * brings the game to a space scene through StartInSpace and advances it frame by frame with
 * session.Frames. It then acts either on game objects directly or through typed session commands.
 * Every test ends by requiring that nothing was written to its error writer.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The status, selection and effect rules, driven by the game in space (as InventoryTests starts it).
public class EffectTests
{
	/// <summary>
	/// The error writer is attached before the scene switch so that anything the new SpaceManager
	/// scene reports during its 300 frames is captured.
	/// </summary>
	private static Session StartInSpace(GameRun run, StringWriter errors)
	{
		Session session = run.StartHere();
		session.errors = errors;
		// A fixed seed makes the scene built next draw the same random values on each run.
		UnityEngine.Random.InitState(3);
		SceneManager.switchToNewScene(new SpaceManager(true));
		session.Frames(300);
		return session;
	}

	// where a click lands on the crewman
	private static string OnScreen(Crewmen crewman)
	{
		// LocalToGlobal gives stage coordinates centred on the screen's middle. Adding the half
		// sizes moves the origin to the bottom-left corner, and displayScale turns points into
		// pixels. For example, a crewman at global (0,0) on a screen 1024 by 768 at scale 1 gives
		// "512 384".
		Vector2 global = crewman.container.LocalToGlobal(crewman.GetPosition());
		float x = (global.x + Futile.screen.halfWidth) * Futile.screen.displayScale;
		float y = (global.y + Futile.screen.halfHeight) * Futile.screen.displayScale;
		// InvariantCulture keeps a dot as the decimal separator on every machine, so the click
		// command always receives two numbers separated by one space.
		return x.ToString(CultureInfo.InvariantCulture) + " " + y.ToString(CultureInfo.InvariantCulture);
	}

	[Fact]
	public void AStatusConditionActsUntilItsTimeRunsOut()
	{
		using GameRun run = new GameRun();
		StringWriter errors = new StringWriter();
		Session session = StartInSpace(run, errors);
		Crewmen crewman = CrewmenManager.getCrewmanByIndex(0);
		float health = crewman.getHealth();
		// 10 lasts 100 frames; the poison bites every 3 (30 frames)
		crewman.AddCondition(new StatusCondition { name = "poison", cooldown = 10f, isPoison = true, amount = 1f, conditionCooldown = 3f, conditionCooldownOG = 3f });

		// After 95 frames the bites at frames 30, 60 and 90 have landed, costing 3 health, and the
		// 100-frame condition is still present.
		session.Frames(95);
		Assert.Contains(crewman.conditions, condition => condition.name == "poison");
		Assert.Equal(health - 3f, crewman.getHealth());
		// Ten more frames carry the run past frame 100, so the condition must be gone.
		session.Frames(10);
		Assert.DoesNotContain(crewman.conditions, condition => condition.name == "poison");
		// Sixty further frames with no change in health show that the damage stopped when the
		// condition was removed.
		session.Frames(60);
		Assert.Equal(health - 3f, crewman.getHealth());
		Assert.Equal("", errors.ToString());
	}

	[Fact]
	public void ClickingACrewmanSelectsHimAloneAndShiftClickAddsAnother()
	{
		using GameRun run = new GameRun();
		StringWriter errors = new StringWriter();
		Session session = StartInSpace(run, errors);
		Crewmen first = CrewmenManager.getCrewmanByIndex(0);
		Ship ship = ShipManager.getShipByIndex(0);
		// The second crewman has to be placed on the ship, registered with CrewmenManager and
		// added to the ship's map. Without all three he is neither drawn nor found by a click.
		Crewmen second = CrewGenerator.generateRandomHuman();
		second.setCurrentShip(ship, 0);
		CrewmenManager.addCrewmanToGame(second);
		ship.map.AddChild(second);
		// A 96-unit gap keeps the two click targets from overlapping.
		second.setTotallyAtPosition(first.GetPosition() + new Vector2(96f, 0f));
		session.Frames(60);

		session.Execute("click " + OnScreen(first), TextWriter.Null);
		session.Frames(5);
		Assert.True(first.isSelected);
		Assert.False(second.isSelected);
		session.Execute("click " + OnScreen(second), TextWriter.Null);
		session.Frames(5);
		// A plain click replaces the selection, so only the second crewman may remain selected.
		Assert.Equal(new[] { second }, CrewmenManager.getSelectedCrewmen());
		Assert.False(first.isSelected);
		// Shift is held during the click, and that click must add the first crewman rather than
		// replace the selection.
		session.Execute("hold LeftShift", TextWriter.Null);
		session.Execute("click " + OnScreen(first), TextWriter.Null);
		session.Execute("release LeftShift", TextWriter.Null);
		session.Frames(5);
		Assert.True(first.isSelected && second.isSelected);
		Assert.Equal("", errors.ToString());
	}

	[Fact]
	public void ExplosionsAndTextEffectsPlayOutAndLeaveTheScene()
	{
		using GameRun run = new GameRun();
		StringWriter errors = new StringWriter();
		Session session = StartInSpace(run, errors);
		Crewmen crewman = CrewmenManager.getCrewmanByIndex(0);
		FContainer map = ShipManager.getShipByIndex(0).map;
		// The map's child count is taken before the effects are made, so the test can compare
		// against it afterwards.
		int before = map.GetChildCount();
		SpecialFX.generateExplosions(crewman.GetPosition(), map, 2f, 16f);
		TextFX text = new TextFX("-5hp", Vector2.zero, Color.red);
		crewman.AddChild(text);
		SpecialFX.runTextEffect(text);
		// The three new children are expected from the explosions call alone, because the text
		// effect was added to the crewman and not to the map.
		Assert.Equal(before + 3, map.GetChildCount());

		// After 120 frames the effects must have removed themselves: the map is back to its
		// earlier count, and the text is detached from any container.
		session.Frames(120);
		Assert.Equal(before, map.GetChildCount());
		Assert.Null(text.container);
		Assert.Equal("", errors.ToString());
	}
}
