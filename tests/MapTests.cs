using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The Tiled map reader (TMXMap) on a small map the test writes, the crew's path-finding on planets
// (CRAstar), and a ship interior loaded from its .tmx that a crewman walks.
public class MapTests
{
	// 12 x 8 tiles of 16: a floor along the bottom row and a wall two tiles high in column 6 (or the whole height)
	static TMXMap Map(GameRun run, bool wallToTheTop = false)
	{
		run.StartHere();
		List<string> rows = new List<string>();
		for (int r = 0; r < 8; r++)
		{
			// In Tiled CSV the first row is the top one. Row 7 is the floor. Column 6 is solid
			// from row 5 down, or from row 0 when wallToTheTop is set.
			rows.Add(string.Join(",", Enumerable.Range(0, 12).Select(c => r == 7 || (c == 6 && (r >= 5 || wallToTheTop)) ? "1" : "0")));
		}
		// Written where LoadMapFileOriginal reads it from the "Levels/" folder.
		File.WriteAllText("Assets/Resources/Levels/testmap.tmx",
			"<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<map version=\"1.0\" orientation=\"orthogonal\" width=\"12\" height=\"8\" tilewidth=\"16\" tileheight=\"16\">\n" +
			" <tileset firstgid=\"1\" name=\"tileset_test\" tilewidth=\"16\" tileheight=\"16\"/>\n" +
			" <layer name=\"background\" width=\"12\" height=\"8\"><data encoding=\"csv\">" + string.Join(",", Enumerable.Repeat("0", 96)) + "</data></layer>\n" +
			" <layer name=\"obstacles\" width=\"12\" height=\"8\"><data encoding=\"csv\">\n" + string.Join(",\n", rows) + "\n</data></layer>\n" +
			" <objectgroup name=\"objects\">\n" +
			"  <object id=\"1\" name=\"npc*0\" type=\"NPC\" x=\"40\" y=\"96\" width=\"16\" height=\"16\">\n" +
			"   <properties><property name=\"property1\" value=\"talker*homebase\"/><property name=\"property2\" value=\"x*healthpack\"/></properties>\n" +
			"  </object>\n" +
			"  <object id=\"2\" name=\"drop\" type=\"droppoint\" x=\"152\" y=\"96\" width=\"16\" height=\"16\"/>\n" +
			" </objectgroup>\n</map>\n");
		TMXMap map = new TMXMap();
		map.LoadMapFileOriginal("Levels/", "testmap.tmx");
		return map;
	}

	static TMXLayer Obstacles(TMXMap map) => map.Layers.First(l => l.name == "obstacles");

	[Fact]
	public void TheTileAtAPointIsTheOneCoveringIt()
	{
		using GameRun run = new GameRun();
		TMXMap map = Map(run);
		// the wall tiles of rows 5 and 6 (from the top) stand at y = 48 and 32 in a map 128 high
		Assert.Equal(new Vector2(104, 32), map.getATileFromVector2(new Vector2(100, 30), Obstacles(map)).GetPosition());
		Assert.Equal(new Vector2(104, 48), map.getATileFromVector2(new Vector2(108, 50), Obstacles(map)).GetPosition());
		Assert.Null(map.getATileFromVector2(new Vector2(104, 64), Obstacles(map)));
		Assert.Null(map.getATileFromVector2(new Vector2(40, 40), Obstacles(map)));
	}

	[Fact]
	public void TheGridPositionOfATileCentreNamesThatTile()
	{
		using GameRun run = new GameRun();
		TMXMap map = Map(run);
		// as PlanetMap reads it: column, and the row from the top plus one
		foreach (Vector2 point in new[] { new Vector2(104, 32), new Vector2(104, 48), new Vector2(40, 16) })
		{
			int[] grid = map.getGridPositionForVector(point);
			Assert.Same(map.getATileFromVector2(point, Obstacles(map)), Obstacles(map).tempTiles[grid[0], grid[1] - 1]);
		}
	}

	[Fact]
	public void AWallStandsBetweenPointsOnEitherSideButNotOverIt()
	{
		using GameRun run = new GameRun();
		TMXMap map = Map(run);
		// At y = 40 the segment crosses column 6 (x 96 to 112) within the wall. At y = 80 it
		// passes above the wall. From x = 40 to x = 80 it stays left of the wall.
		Assert.True(map.hasWallBetweenPoints(new Vector2(40, 40), new Vector2(160, 40), Obstacles(map)));
		Assert.False(map.hasWallBetweenPoints(new Vector2(40, 80), new Vector2(160, 80), Obstacles(map)));
		Assert.False(map.hasWallBetweenPoints(new Vector2(40, 40), new Vector2(80, 40), Obstacles(map)));
	}

	[Fact]
	public void TheObjectsComeWithTheirTypeNameSpotSizeAndProperties()
	{
		using GameRun run = new GameRun();
		TMXMap map = Map(run);
		// The objects keep their order from the file, and an object without properties has null
		// ones.
		Assert.Equal(2, map.objects.Count);
		TMXobject npc = map.objects[0];
		Assert.Equal(("NPC", "npc*0", new Vector2(40, 96), 16f, 16f), (npc.type, npc.name, npc.spot, npc.width, npc.height));
		Assert.Equal(("talker*homebase", "x*healthpack"), (npc.property1, npc.property2));
		Assert.Equal(("droppoint", "drop", new Vector2(152, 96)), (map.objects[1].type, map.objects[1].name, map.objects[1].spot));
		Assert.Null(map.objects[1].property1);
	}

	[Fact]
	public void APathGoesOverAWallToTheOtherSide()
	{
		using GameRun run = new GameRun();
		TMXMap map = Map(run);
		// The path finder's state is static, so it is cleared before a new map.
		CRAstar.Clear();
		// Start and goal lie in columns 1 and 10; with no ladders, the route must climb the
		// two-tile wall.
		List<Vector2> path = new CRAstar().GenerateAPath(new Vector2(24, 24), new Vector2(168, 24), map, new List<ladder>());
		Assert.NotNull(path);
		Assert.Equal(new Vector2(24, 16), path.First());
		Assert.Equal(new Vector2(168, 16), path.Last());
		// a point stands where a walker stands: on the tile under it, at that tile's centre (GetVectForTilePosition);
		// in column 6 the path stands on the wall's top tile (y = 48), not lower
		Assert.Contains(path, p => p.x >= 96 && p.x < 112 && p.y >= 48);
		Assert.DoesNotContain(path, p => p.x >= 96 && p.x < 112 && p.y < 48);
	}

	[Fact]
	public void ThereIsNoPathThroughAWallToTheTop()
	{
		using GameRun run = new GameRun();
		TMXMap map = Map(run, true);
		CRAstar.Clear();
		// With the wall at full height there is no route, and null is returned rather than an
		// empty list.
		Assert.Null(new CRAstar().GenerateAPath(new Vector2(24, 24), new Vector2(168, 24), map, new List<ladder>()));
	}

	[Fact]
	public void AShipInteriorLoadsFromItsMapAndACrewmanWalksToWhereHeIsSent()
	{
		using GameRun run = new GameRun();
		Session session = run.StartHere();
		SceneManager.switchToNewScene(new SpaceManager(true));
		session.Frames(300);
		Ship ship = ShipManager.getShipByIndex(0);
		Assert.NotEmpty(ship.background.tiles);
		Assert.NotEmpty(ship.obstacles.tiles);
		Assert.NotEmpty(ship.getAllRooms());
		Crewmen crewman = CrewmenManager.getCrewmanByIndex(0);
		// the farthest spot of the floor he stands on (the row at his feet)
		TMXTile target = ship.background.tiles.Where(t => t.y == crewman.y - crewman.height / 2 + 8).OrderBy(t => -Vector2.Distance(t.GetPosition(), crewman.GetPosition())).First();
		// More than four tiles away, so reaching it takes a real walk.
		Assert.True(Vector2.Distance(target.GetPosition(), crewman.GetPosition()) > 64);
		int room = crewman.roomNumber();
		Click(session, crewman.container.LocalToGlobal(crewman.GetPosition()), 0);
		Assert.True(crewman.isSelected);
		Click(session, target.container.LocalToGlobal(target.GetPosition()), 1);
		session.Frames(600);
		// Arrival is judged to within one tile.
		Assert.True(Vector2.Distance(target.GetPosition(), crewman.GetPosition()) < 16, "the crewman stands at " + crewman.GetPosition() + ", sent to " + target.GetPosition());
		// the corvette's rooms: he is now in another one
		Assert.NotEqual(room, crewman.roomNumber());
		// a ship of two decks (the save's ship type human_cruiser): sent to a spot of the other deck, he takes the lift up, then down
		run.SaveAndLoad(session, new[] { "shipType", "human_cruiser" });
		ship = ShipManager.getShipByIndex(0);
		crewman = CrewmenManager.getCrewmanByIndex(0);
		// First a spot 80 higher, on the upper deck, then back to his own deck.
		foreach (float deck in new[] { crewman.y + 80, crewman.y })
		{
			target = ship.background.tiles.First(t => t.y == deck - crewman.height / 2 + 8);
			Click(session, crewman.container.LocalToGlobal(crewman.GetPosition()), 0);
			Click(session, target.container.LocalToGlobal(target.GetPosition()), 1);
			session.Frames(600);
			Assert.Equal(deck, crewman.y);
		}
		Assert.Empty(session.exceptions);
	}

	static void Click(Session session, Vector2 global, int button)
	{
		// Stage coordinates have their origin at the screen centre. Adding half the screen and
		// scaling gives click pixels, so a global (0, 0) becomes (halfWidth * scale, halfHeight *
		// scale).
		session.Click((global.x + Futile.screen.halfWidth) * Futile.screen.displayScale, (global.y + Futile.screen.halfHeight) * Futile.screen.displayScale, button);
		session.Frames(10);
	}
}
