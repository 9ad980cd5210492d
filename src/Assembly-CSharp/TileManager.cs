/*
 * Update finds the camera's tile cell and redraws only when that cell changes or the container is
 * empty. Each non-null grid cell within half a screen plus two tiles of the camera gets a sprite
 * from a pool, and pooled sprites beyond those used come off the stage. ClearTiles empties the
 * pool and forgets the cell, so the next Update redraws in full.
 */
using System.Collections.Generic;
using UnityEngine;

//shows the tiles of the collision grid that are near the camera, in one container that the level puts on its map
public class TileManager
{
	private static FContainer activeContainer;

	private static List<FSprite> sprites = new List<FSprite>();

	/// <summary>
	/// int.MinValue stands for no cell drawn yet.
	/// </summary>
	private static int shownColumn = int.MinValue;

	private static int shownRow = int.MinValue;

	public static void SetupTiles()
	{
		ClearTiles();
		activeContainer = new FContainer();
		activeContainer.sortZ = 1f;
	}

	public static void ClearTiles()
	{
		if (activeContainer != null)
		{
			activeContainer.RemoveAllChildren();
			activeContainer.RemoveFromContainer();
		}
		activeContainer = null;
		sprites.Clear();
		shownColumn = int.MinValue;
		shownRow = int.MinValue;
	}

	public static FContainer GetActiveContainer()
	{
		if (activeContainer == null)
		{
			SetupTiles();
		}
		return activeContainer;
	}

	public static int TileWidth()
	{
		return TMXMap.tileSize;
	}

	public static int TileHeight()
	{
		return TMXMap.tileSize;
	}

	//the centre of the tile in the cell [x, y] of TMXMap.tiles
	public static Vector2 GetVectForTilePosition(int x, int y)
	{
		// Cell [2, 3] gives (2*16 + 8, 3*16 + 8) = (40, 56).
		return new Vector2(x * TileWidth() + TileWidth() / 2, y * TileHeight() + TileHeight() / 2);
	}

	//camera: the map point at the centre of the screen
	public static void Update(Vector2 camera, TileData[,] tiles)
	{
		int column = (int)Mathf.Floor(camera.x / TileWidth());
		int row = (int)Mathf.Floor(camera.y / TileHeight());
		FContainer container = GetActiveContainer();
		// The child-count check refills a container emptied elsewhere even if the camera has not
		// crossed a tile.
		if (column == shownColumn && row == shownRow && container.GetChildCount() > 0)
		{
			return;
		}
		shownColumn = column;
		shownRow = row;
		float halfWidth = Futile.screen.halfWidth + TileWidth() * 2;
		float halfHeight = Futile.screen.halfHeight + TileHeight() * 2;
		int used = 0;
		for (int i = 0; i < tiles.GetLength(0); i++)
		{
			for (int j = 0; j < tiles.GetLength(1); j++)
			{
				TileData t = tiles[i, j];
				if (t == null || Mathf.Abs(t.x - camera.x) > halfWidth || Mathf.Abs(t.y - camera.y) > halfHeight)
				{
					continue;
				}
				// The pool grows only when more tiles are in view than ever before; sprites are
				// reused in order, so one may show a different tile after each redraw.
				if (used == sprites.Count)
				{
					sprites.Add(new FSprite(t.element));
				}
				FSprite sprite = sprites[used++];
				sprite.SetElementByName(t.element);
				sprite.SetPosition(t.GetPosition());
				if (sprite.container != container)
				{
					container.AddChild(sprite);
				}
			}
		}
		// Sprites left over from a larger view leave the stage but stay pooled.
		for (int k = used; k < sprites.Count; k++)
		{
			sprites[k].RemoveFromContainer();
		}
	}
}
