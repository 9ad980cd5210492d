/*
 * Holds one named tile layer: a tile list, a 2D tile grid and fields for build progress.
 */
using System.Collections.Generic;
using UnityEngine;

public class TMXLayer : FContainer
{
	public TMXLayer(string str)
	{
		this.name = str;
		this.tiles = new List<TMXTile>();
	}

	/// <summary>
	/// Reads tempTiles[xx, yy]; the constructor never allocates tempTiles, so it must be assigned
	/// first.
	/// </summary>
	public TMXTile getTile(int xx, int yy)
	{
		return this.tempTiles[xx, yy];
	}

	public string name;

	public List<TMXTile> tiles;

	public TMXTile[,] tempTiles;

	public Vector2[,] openPoints;

	public int xx;

	public int yy;

	public int column;

	public int row;

	public int currentIndex;

	public bool complete;

	public int progress;
}
