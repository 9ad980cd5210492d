using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;

//a Tiled (.tmx) map read from Assets/Resources/: its layers of tiles (TMXLayer, TMXTile), the collision grid (TileData)
//and the objects of its object groups (TMXobject).
//Tile grid: column c from the left, row r from the top; a tile's centre is at (c * tileWidth + tileWidth / 2, mapHeight - r * tileHeight),
//so a ship's bottom row stands at y = tileHeight, as the fog of war squares do. A level's map (noTiles) has mapHeight half a tile short:
//its tiles stand in their Tiled cells, on the rows CRAstar walks (y / tileHeight), so that a path point is at a walker's feet, and the
//level's readers (mapHeight - y) find them where they did. Object spots keep Tiled's pixels (y down).
//tiles (the collision grid that CRAstar walks) counts its rows from the bottom: the tile of row r is tiles[c, columnLength - 1 - r].
public class TMXMap : FContainer
{
	public const int tileSize = 16;

	public List<TMXLayer> Layers = new List<TMXLayer>();

	public List<TMXobject> objects;

	public TileData[,] tiles;

	public Vector2[,] openSpots;

	public int[,] pathdata;

	public Vector2 currentPos;

	public int mapWidth;

	public int mapHeight;

	public int rowLength;

	public int columnLength;

	public int tileWidth = tileSize;

	public int tileHeight = tileSize;

	//the obstacle tiles are not put on the stage: TileManager shows those near the camera
	public bool noTiles;

	public bool loadedAll;

	public bool isRandom;

	private XmlDocument document;

	private List<int[]> layerGids = new List<int[]>();

	private List<KeyValuePair<int, string>> tilesets = new List<KeyValuePair<int, string>>();

	private int layerToGenerate;

	private const int tilesPerStep = 4000;

	public TMXMap()
	{
	}

	public void LoadMapFile(string folder, string fileName)
	{
		document = new XmlDocument();
		document.Load("Assets/Resources/" + folder + fileName);
		XmlElement root = document.DocumentElement;
		rowLength = ReadInt(root, "width");
		columnLength = ReadInt(root, "height");
		tileWidth = ReadInt(root, "tilewidth");
		tileHeight = ReadInt(root, "tileheight");
		mapWidth = rowLength * tileWidth;
		mapHeight = columnLength * tileHeight - (noTiles ? tileHeight / 2 : 0);
		tiles = new TileData[rowLength, columnLength];
		Layers = new List<TMXLayer>();
		layerGids = new List<int[]>();
		tilesets = new List<KeyValuePair<int, string>>();
		layerToGenerate = 0;
		loadedAll = false;
		foreach (XmlNode node in root.ChildNodes)
		{
			if (node.Name == "tileset")
			{
				tilesets.Add(new KeyValuePair<int, string>(ReadInt(node, "firstgid"), node.Attributes["name"].Value));
			}
			else if (node.Name == "layer")
			{
				TMXLayer layer = new TMXLayer(node.Attributes["name"].Value);
				layer.tempTiles = new TMXTile[rowLength, columnLength];
				layer.row = rowLength;
				layer.column = columnLength;
				if (node.Attributes["visible"] != null && node.Attributes["visible"].Value == "0")
				{
					layer.isVisible = false;
				}
				Layers.Add(layer);
				AddChild(layer);
				layerGids.Add(ReadLayerData(node["data"]));
			}
		}
		tilesets.Sort((a, b) => a.Key.CompareTo(b.Key));
	}

	//loads the whole map at once: tiles and objects
	public void LoadMapFileOriginal(string folder, string fileName)
	{
		LoadMapFile(folder, fileName);
		while (!loadedAll)
		{
			generateTiles();
		}
		getObjects();
	}

	//builds the tiles of the layers a part at a time; loadedAll once every layer is complete
	public void generateTiles()
	{
		int budget = tilesPerStep;
		while (budget > 0 && layerToGenerate < Layers.Count)
		{
			TMXLayer layer = Layers[layerToGenerate];
			int[] gids = layerGids[layerToGenerate];
			while (budget > 0 && layer.currentIndex < gids.Length)
			{
				int index = layer.currentIndex;
				layer.xx = index % rowLength;
				layer.yy = index / rowLength;
				int gid = gids[index] & 0x0FFFFFFF;
				if (gid > 0)
				{
					addTile(layer, gid, layer.xx, layer.yy);
				}
				layer.currentIndex++;
				budget--;
			}
			layer.progress = gids.Length == 0 ? 100 : layer.currentIndex * 100 / gids.Length;
			if (layer.currentIndex >= gids.Length)
			{
				layer.complete = true;
				layerToGenerate++;
			}
		}
		loadedAll = layerToGenerate >= Layers.Count;
	}

	public string GetProgress()
	{
		int done = 0;
		int all = 0;
		for (int i = 0; i < Layers.Count; i++)
		{
			done += Layers[i].currentIndex;
			all += layerGids[i].Length;
		}
		if (all == 0)
		{
			return "100";
		}
		return (done * 100 / all).ToString();
	}

	public void getObjects()
	{
		objects = new List<TMXobject>();
		foreach (XmlNode group in document.DocumentElement.ChildNodes)
		{
			if (group.Name != "objectgroup")
			{
				continue;
			}
			foreach (XmlNode node in group.ChildNodes)
			{
				if (node.Name != "object")
				{
					continue;
				}
				TMXobject ob = new TMXobject();
				ob.name = ReadString(node, "name");
				ob.type = ReadString(node, "type");
				ob.spot = new Vector2(ReadFloat(node, "x"), ReadFloat(node, "y"));
				ob.width = ReadFloat(node, "width");
				ob.height = ReadFloat(node, "height");
				//property1 and property2 by name, otherwise the first and second property
				XmlNode properties = node["properties"];
				if (properties != null)
				{
					List<string> values = new List<string>();
					foreach (XmlNode property in properties.ChildNodes)
					{
						if (property.Name != "property")
						{
							continue;
						}
						string value = property.Attributes["value"] != null ? property.Attributes["value"].Value : property.InnerText;
						string name = ReadString(property, "name");
						if (name == "property1")
						{
							ob.property1 = value;
						}
						else if (name == "property2")
						{
							ob.property2 = value;
						}
						values.Add(value);
					}
					if (ob.property1 == null && values.Count > 0)
					{
						ob.property1 = values[0];
					}
					if (ob.property2 == null && values.Count > 1)
					{
						ob.property2 = values[1];
					}
				}
				objects.Add(ob);
			}
		}
	}

	//takes the map and its tiles off the stage
	public void clearAndCleanup()
	{
		foreach (TMXLayer layer in Layers)
		{
			layer.RemoveAllChildren();
		}
		document = null;
		openSpots = null;
		RemoveAllChildren();
		RemoveFromContainer();
	}

	//the tile of the layer that covers the point
	public TMXTile getATileFromVector2(Vector2 v, TMXLayer layer)
	{
		int c = (int)Mathf.Floor(v.x / tileWidth);
		int r = (int)Mathf.Floor((mapHeight - v.y + tileHeight / 2f) / tileHeight);
		for (int i = c - 1; i <= c + 1; i++)
		{
			for (int j = r - 1; j <= r + 1; j++)
			{
				if (i >= 0 && j >= 0 && i < rowLength && j < columnLength && layer.tempTiles[i, j] != null && layer.tempTiles[i, j].boundingBox().Contains(v))
				{
					return layer.tempTiles[i, j];
				}
			}
		}
		return null;
	}

	public int[] getGridPositionForVector(Vector2 v)
	{
		int[] array = new int[2];
		array[0] = (int)Mathf.Floor((v.x - tileSize / 2f) / tileSize);
		array[1] = (int)Mathf.Floor(((float)mapHeight - v.y + tileSize * 1.5f) / tileSize);
		return array;
	}

	public int[] getActorGridposition(CRactor actor)
	{
		return getGridPositionForVector(actor.desiredPosition);
	}

	//as getActorGridposition, from where the node stands
	public int[] CopOfgetActorGridposition(FNode node)
	{
		return getGridPositionForVector(node.GetPosition());
	}

	//the centre of the ground tile (a tile with no tile right above it) nearest to the point, under it if there is one there;
	//Vector2.zero if there is none
	public Vector2 getClosestGroundTileToClick(Vector2 v, TMXLayer layer)
	{
		Vector2 below = getClosestGroundTile(v, layer, true);
		if (below != Vector2.zero)
		{
			return below;
		}
		return getClosestGroundTile(v, layer, false);
	}

	private Vector2 getClosestGroundTile(Vector2 v, TMXLayer layer, bool onlyBelow)
	{
		int c = (int)Mathf.Floor(v.x / tileWidth);
		Vector2 best = Vector2.zero;
		float bestDistance = float.MaxValue;
		for (int k = 0; k < rowLength + Mathf.Abs(c); k++)
		{
			if ((k - 1) * tileWidth > bestDistance)
			{
				break;
			}
			for (int side = -1; side <= 1; side += 2)
			{
				int i = c + k * side;
				if ((k == 0 && side == 1) || i < 0 || i >= rowLength)
				{
					continue;
				}
				for (int j = 0; j < columnLength; j++)
				{
					TMXTile t = layer.tempTiles[i, j];
					if (t != null && (j == 0 || layer.tempTiles[i, j - 1] == null) && (!onlyBelow || t.y <= v.y + tileHeight / 2f))
					{
						float distance = Vector2.Distance(v, t.GetPosition());
						if (distance < bestDistance)
						{
							bestDistance = distance;
							best = t.GetPosition();
						}
					}
				}
			}
		}
		return best;
	}

	//how many tiles the point is above the ground under it; 0 on a ladder or a platform
	public int getTileDistanceForVector2(Vector2 v, TMXLayer layer, List<ladder> ladders, List<specialTile> specials)
	{
		if (ladders != null)
		{
			foreach (ladder l in ladders)
			{
				if (l.boundingBox().Contains(v))
				{
					return 0;
				}
			}
		}
		if (specials != null)
		{
			foreach (specialTile s in specials)
			{
				if (s.isPlatform && s.y < v.y && Vector2.Distance(s.GetPosition(), v) <= tileSize)
				{
					return 0;
				}
			}
		}
		int distance = 0;
		Vector2 p = v;
		while (p.y > 0f)
		{
			p.y -= tileHeight;
			if (getATileFromVector2(p, layer) != null)
			{
				return distance;
			}
			distance++;
		}
		return distance;
	}

	public bool hasWallBetweenPoints(Vector2 start, Vector2 end, TMXLayer layer)
	{
		int c1 = Math.Max(0, (int)Mathf.Floor(Math.Min(start.x, end.x) / tileWidth) - 1);
		int c2 = Math.Min(rowLength - 1, (int)Mathf.Floor(Math.Max(start.x, end.x) / tileWidth) + 1);
		int r1 = Math.Max(0, (int)Mathf.Floor((mapHeight - Math.Max(start.y, end.y)) / tileHeight) - 1);
		int r2 = Math.Min(columnLength - 1, (int)Mathf.Floor((mapHeight - Math.Min(start.y, end.y)) / tileHeight) + 1);
		for (int i = c1; i <= c2; i++)
		{
			for (int j = r1; j <= r2; j++)
			{
				if (layer.tempTiles[i, j] != null && layer.tempTiles[i, j].gotLineIntersection(start, end))
				{
					return true;
				}
			}
		}
		return false;
	}

	private void addTile(TMXLayer layer, int gid, int c, int r)
	{
		TMXTile tile = new TMXTile();
		tile.setSprite(GetElementName(gid));
		tile.width = tileWidth;
		tile.height = tileHeight;
		tile.x = c * tileWidth + tileWidth / 2f;
		tile.y = mapHeight - r * tileHeight;
		layer.tiles.Add(tile);
		layer.tempTiles[c, r] = tile;
		if (layer.name == "obstacles")
		{
			tiles[c, columnLength - 1 - r] = new TileData(tile.getSpriteString(), tile.x, tile.y, tileWidth, tileHeight, c, r, true);
			if (noTiles)
			{
				return;
			}
		}
		layer.AddChild(tile);
	}

	//a tile's atlas element: its tileset's name and its number in the tileset, from 1 (tileset_human_1 ...)
	private string GetElementName(int gid)
	{
		KeyValuePair<int, string> tileset = tilesets[0];
		foreach (KeyValuePair<int, string> t in tilesets)
		{
			if (t.Key <= gid)
			{
				tileset = t;
			}
		}
		return tileset.Value + "_" + (gid - tileset.Key + 1);
	}

	private int[] ReadLayerData(XmlNode data)
	{
		int[] gids = new int[rowLength * columnLength];
		string[] values = data.InnerText.Split(',');
		for (int i = 0; i < values.Length && i < gids.Length; i++)
		{
			gids[i] = (int)uint.Parse(values[i].Trim(), CultureInfo.InvariantCulture);
		}
		return gids;
	}

	private static string ReadString(XmlNode node, string attribute)
	{
		return node.Attributes[attribute] != null ? node.Attributes[attribute].Value : "";
	}

	private static int ReadInt(XmlNode node, string attribute)
	{
		return int.Parse(node.Attributes[attribute].Value, CultureInfo.InvariantCulture);
	}

	private static float ReadFloat(XmlNode node, string attribute)
	{
		return node.Attributes[attribute] != null ? float.Parse(node.Attributes[attribute].Value, CultureInfo.InvariantCulture) : 0f;
	}
}
