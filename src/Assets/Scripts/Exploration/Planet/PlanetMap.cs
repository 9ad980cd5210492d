/*
 * Builds a playable planet level from a tile map file and keeps the state the explorer needs while
 * on it. `loadMap` is a staged loader: each call advances `progress` by one stage, and the fog
 * grid is created in the last stage, after which `loadedall` is set. `generateGameObjects` is then
 * called to turn every map object into resources, enemies, ladders, doors, NPCs, pickups and
 * special tiles. Each of these is added as a child of `map` and recorded in the matching list,
 * which the getters expose. Fog tiles are attached or detached around the player by
 * `ShowFogOfWarForTilePos` and moved into `revealedTiles` by `UpdateTilesForDistance`. The grid
 * helpers convert between world positions and 16-pixel tile indices, flipping y against
 * `map.mapHeight`.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Display node that owns the level's tile map and every object spawned on it.
/// </summary>
public class PlanetMap : FNode
{
	/// <summary>
	/// Created in the first loading stage; every generated object is added to it as a child.
	/// </summary>
	public TMXMap map;

	public string saveString = "";

	public string planetString = "";

	public string stationString = "";

	public string backgroundstring = "";

	public string atmostring = "";

	/// <summary>
	/// File name handed to `LoadMapFile` together with the "Levels/" folder.
	/// </summary>
	public string mapToGenerate = "";

	public string musicString = "";

	/// <summary>
	/// Planet key checked with `isPlanetComplete` by "cmplt" tags and by objective data.
	/// </summary>
	public string level = "";

	/// <summary>
	/// Its `tiles` are tested for overlap with resources, and its `tempTiles` grid receives tiles
	/// built for "platform" objects, so it must be set before `generateGameObjects` runs.
	/// </summary>
	public TMXLayer obstacles;

	public TMXLayer obstacles2;

	public TMXLayer hazards;

	public TMXLayer hidden;

	/// <summary>
	/// Its tiles are the snap targets of `SnapFContainerToTile`.
	/// </summary>
	public TMXLayer background;

	public ParallaxManager parallaxLayers;

	public bool objectiveIsInteractable;

	public bool noRandomMusic;

	public bool noSave;

	public List<string> lootList = new List<string>();

	/// <summary>
	/// Taken from the last "droppoint" object; it is grid-snapped unless objects were loaded
	/// manually.
	/// </summary>
	public Vector2 dropPoint = Vector2.zero;

	/// <summary>
	/// Any non-empty value marks a kill objective, and it also makes enemies whose id is already
	/// recorded as complete be skipped.
	/// </summary>
	public string objectiveIsKill = "";

	public string completedString = "";

	public string objectivePlanet = "";

	public string landingEffect = "";

	public string swapLand = "";

	public bool usesFoW = true;

	public List<CRevent> events;

	/// <summary>
	/// First index is the horizontal tile column (x = i * 16 + 8) and second the row; a null entry
	/// means that tile is revealed.
	/// </summary>
	public FoW[,] fogOfWar;

	/// <summary>
	/// Tile position at which fog visibility was last recomputed; the array passed in is stored as
	/// is, not copied.
	/// </summary>
	public int[] fogPos;

	/// <summary>
	/// Fog tiles taken out of `fogOfWar` when revealed.
	/// </summary>
	public List<FoW> revealedTiles;

	/// <summary>
	/// Set when `loadMap` finishes its last stage.
	/// </summary>
	public bool loadedall;

	/// <summary>
	/// Loading stage from 0 to 5; 5 means `loadMap` has nothing left to do.
	/// </summary>
	public int progress;

	public List<ResourceNode> resources;

	public List<ShipDoor> doors;

	private List<specialTile> specialTiles;

	private List<ladder> ladders;

	public List<NPC> npcs;

	public List<Coin> coins;

	/// <summary>
	/// Maps atlas file name to its path; filled by `setAtlasesToUse` and consumed by `loadAtlases`.
	/// </summary>
	public Dictionary<string, string> atlasesToLoad;

	/// <summary>
	/// File names in the order they were registered.
	/// </summary>
	public List<string> AtlasesLoaded;

	/// <summary>
	/// Set when a drop point object is named "req".
	/// </summary>
	public bool requirsLandingCollide;

	public bool noCrash;

	public List<DroppableItem> dropItems;

	public bool hasObjective;

	public int maxObjective;

	public bool objectiveIsPL;

	public bool objectiveIsGeneric;

	public bool objectiveisdata;

	public int reward;

	/// <summary>
	/// Only `revealedTiles` and the parallax manager exist after construction; the object lists
	/// stay null until `generateGameObjects`, so getters called earlier return null.
	/// </summary>
	public PlanetMap()
	{
		revealedTiles = new List<FoW>();
		parallaxLayers = new ParallaxManager();
	}

	/// <summary>
	/// Both collections are created lazily on first use. A file name already registered is ignored,
	/// so the first path given for a name wins: registering ("a/", "x") then ("b/", "x") keeps
	/// "a/".
	/// </summary>
	public void setAtlasesToUse(string pathSTR, string filenameSTR)
	{
		if (atlasesToLoad == null)
		{
			atlasesToLoad = new Dictionary<string, string>();
		}
		if (AtlasesLoaded == null)
		{
			AtlasesLoaded = new List<string>();
		}
		foreach (KeyValuePair<string, string> item in atlasesToLoad)
		{
			if (item.Key == filenameSTR)
			{
				return;
			}
		}
		atlasesToLoad.Add(filenameSTR, pathSTR);
		AtlasesLoaded.Add(filenameSTR);
	}

	/// <summary>
	/// True for any non-empty `objectiveIsKill`, whatever its text.
	/// </summary>
	public bool objectiveIsToKill()
	{
		if (objectiveIsKill.Length > 0)
		{
			return true;
		}
		return false;
	}

	public List<ladder> getLadders()
	{
		return ladders;
	}

	public List<specialTile> getSpecialTiles()
	{
		return specialTiles;
	}

	/// <summary>
	/// Drops the tile from the list first, then clears its children and detaches it from the
	/// display tree.
	/// </summary>
	public void removeSpecialTile(specialTile tile)
	{
		specialTiles.Remove(tile);
		tile.RemoveAllChildren();
		tile.RemoveFromContainer();
	}

	/// <summary>
	/// Keeps only the fog sprites near the player on the display list. The visible set is
	/// recomputed on the first call and whenever the player has moved more than one tile on either
	/// axis from `fogPos`.
	/// </summary>
	public void ShowFogOfWarForTilePos(int[] pos)
	{
		bool flag = false;
		if (pos != null && fogPos == null)
		{
			flag = true;
		}
		if (!flag && (Mathf.Abs(pos[0] - fogPos[0]) > 1 || Mathf.Abs(pos[1] - fogPos[1]) > 1))
		{
			flag = true;
		}
		if (fogOfWar != null && flag)
		{
			fogPos = pos;
			// Left edge of the window: half a screen of tiles to the left, less a margin. With
			// halfWidth 240, floor(256 / 16) = 16, so pos[0] = 20 gives 20 - 3 - 16 + 2 = 3.
			int num = pos[0] - 3 - (int)Mathf.Floor((Futile.screen.halfWidth + 16f) / 16f) + 2;
			int num2 = pos[1] - 3;
			// The window is clamped at the map's top-left corner.
			if (num < 0)
			{
				num = 0;
			}
			if (num2 < 0)
			{
				num2 = 0;
			}
			for (int i = 0; i < fogOfWar.GetLength(0); i++)
			{
				for (int j = 0; j < fogOfWar.GetLength(1); j++)
				{
					if (fogOfWar[i, j] != null)
					{
						// Window spans floor((width + 16) / 16) + 3 columns and floor((height +
						// 16) / 16) + 6 rows from its corner. With width 480 and left edge 3,
						// columns 3 to 3 + 31 + 3 = 37 are kept.
						if (i >= num && j >= num2 && i <= num + (int)Mathf.Floor((Futile.screen.width + 16f) / 16f) + 3 && j <= num2 + (int)Mathf.Floor((Futile.screen.height + 16f) / 16f) + 6)
						{
							// Only attached when it isn't already, so repeated calls don't add a
							// sprite twice.
							if (fogOfWar[i, j].container == null)
							{
								map.AddChild(fogOfWar[i, j]);
							}
						}
						else if (fogOfWar[i, j].container != null)
						{
							fogOfWar[i, j].RemoveFromContainer();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Reveals a rectangle of fog around `pos` by moving its tiles into `revealedTiles` and nulling
	/// their grid cells. Requires `fogOfWar` to exist, so `loadMap` must have reached its fog
	/// stage.
	/// </summary>
	public void UpdateTilesForDistance(int[] pos, int w, int h)
	{
		// Bounds use integer division. For pos (10, 10), w = 6 and h = 8, the corner is (6, 7).
		// After the increments the far edge is 6 + 7 / 2 = 9 across and 7 + 9 / 2 = 11 down,
		// covering columns 6–9 and rows 7–11.
		int num = pos[0] - w / 2 - 1;
		int num2 = pos[1] - h / 4 - 1;
		h++;
		w++;
		for (int i = 0; i < fogOfWar.GetLength(0); i++)
		{
			for (int j = 0; j < fogOfWar.GetLength(1); j++)
			{
				if (fogOfWar[i, j] != null && i >= 0 && j >= 0 && i >= num && j >= num2 && i <= num + w / 2 && j <= num2 + h / 2)
				{
					revealedTiles.Add(fogOfWar[i, j]);
					// Nulling the cell makes `ShowFogOfWarForTilePos` skip this tile from now on.
					fogOfWar[i, j] = null;
				}
			}
		}
	}

	/// <summary>
	/// Does one loading stage per call, so a caller can spread loading over several frames and show
	/// progress between calls. Stage 2 repeats until the map reports every tile generated.
	/// </summary>
	public void loadMap()
	{
		if (progress == 0)
		{
			map = new TMXMap();
			// Set before the file is read in the next stage.
			map.noTiles = true;
			progress = 1;
		}
		else if (progress == 1)
		{
			map.LoadMapFile("Levels/", mapToGenerate);
			progress = 2;
		}
		else if (progress == 2)
		{
			map.generateTiles();
			// Shown on the loading screen while tiles are still being generated.
			LoadingScreen.DesireString = map.GetProgress() + "%";
			if (map.loadedAll)
			{
				progress = 3;
			}
		}
		else if (progress == 3)
		{
			map.getObjects();
			progress = 4;
		}
		else if (progress == 4)
		{
			// The grid is allocated even when fog is off, so fog methods can index it; it is then
			// left all null.
			fogOfWar = new FoW[map.rowLength, map.columnLength];
			if (usesFoW)
			{
				int num = 0;
				for (int i = 0; i < map.rowLength; i++)
				{
					// Rows are walked from the bottom index up inside each column, and `num`
					// counts cells in that order. With a column length of 3, characters 0, 1 and 2
					// of `clearFog` belong to (0,2), (0,1) and (0,0), and character 3 belongs to
					// (1,2).
					for (int num2 = map.columnLength - 1; num2 >= 0; num2--)
					{
						FoW foW = new FoW();
						foW.x = i * 16 + 8;
						// Fog tiles sit on the 16-pixel grid, centred horizontally.
						foW.y = 16 + num2 * 16;
						foW.sortZ = 10f;
						fogOfWar[i, num2] = foW;
						// A '0' at the cell's index starts that tile revealed. A string shorter
						// than the grid leaves the remaining cells fogged.
						if (PlanetManager.getInstance().clearFog != "" && num < PlanetManager.getInstance().clearFog.Length && PlanetManager.getInstance().clearFog[num] == '0')
						{
							revealedTiles.Add(fogOfWar[i, num2]);
							fogOfWar[i, num2] = null;
						}
						num++;
					}
				}
				// Cleared so a saved fog state is applied to one load only.
				PlanetManager.getInstance().clearFog = "";
			}
			progress = 5;
			loadedall = true;
		}
	}

	/// <summary>
	/// Loads every registered atlas, passing the stored path and then the file name; nothing
	/// happens if none were registered.
	/// </summary>
	public void loadAtlases()
	{
		if (atlasesToLoad != null)
		{
			foreach (KeyValuePair<string, string> item in atlasesToLoad)
			{
				AtlasLoader.LoadAnAtlas(item.Value, item.Key);
			}
		}
	}

	/// <summary>
	/// Spawns everything described by the map objects. Existing NPCs are re-attached, and each
	/// object type is handled by its own branch below.
	/// </summary>
	public void generateGameObjects()
	{
		bool flag = false;
		// On a manual load, objects come from the PlanetManager and their spots are treated as
		// world positions already. Otherwise TMX y is flipped against the map height, and most
		// types are snapped to the tile grid.
		if (PlanetManager.getInstance().manualLoad)
		{
			map.objects = PlanetManager.getInstance().loadedObjects;
			flag = true;
		}
		// Enemy tracking is reset before new enemies are registered.
		PlanetEnemyManager.clear();
		PlanetEnemyManager.newPlanet();
		// Every list except `npcs` is recreated on each call, so earlier entries are dropped.
		dropItems = new List<DroppableItem>();
		resources = new List<ResourceNode>();
		doors = new List<ShipDoor>();
		specialTiles = new List<specialTile>();
		ladders = new List<ladder>();
		coins = new List<Coin>();
		if (npcs == null)
		{
			npcs = new List<NPC>();
		}
		else
		{
			// NPCs kept from an earlier call are put back on the new map above the tiles.
			foreach (NPC npc2 in npcs)
			{
				map.AddChild(npc2);
				npc2.sortZ = 4f;
			}
		}
		// With no objects, the lists stay created but empty.
		if (map.objects == null || map.objects.Count <= 0)
		{
			return;
		}
		foreach (TMXobject @object in map.objects)
		{
			Vector2 vector = new Vector2(@object.spot.x, @object.spot.y * -1f + (float)map.mapHeight);
			// Flipped but unsnapped position, used by the "ignorePos" option of sprites and
			// usables.
			Vector2 vector2 = vector;
			if (flag)
			{
				vector = new Vector2(@object.spot.x, @object.spot.y);
			}
			if (@object.type == "resource")
			{
				bool isObjective = false;
				// A roll of 0–30 skips the node, so about 31 in 100 ordinary resources don't
				// appear; an "objective" tag in property1 forces 100 so it always spawns.
				int num = UnityEngine.Random.Range(0, 100);
				if (@object.property1 != null && @object.property1 != "" && @object.property1.Split('*')[0] == "objective")
				{
					isObjective = true;
					num = 100;
				}
				if (num <= 30)
				{
					continue;
				}
				ResourceNode resourceNode = new ResourceNode(@object.name, @object.name);
				resourceNode.tmxobject = @object;
				resourceNode.isObjective = isObjective;
				if (!flag)
				{
					vector = getGridVectByVector(vector);
				}
				resourceNode.y = vector.y;
				resourceNode.x = vector.x;
				resourceNode.sortZ = 3f;
				map.AddChild(resourceNode);
				// Property1 "-8" lowers a grid-placed node by half a tile.
				if (@object.property1 == "-8" && !flag)
				{
					resourceNode.y -= 8f;
				}
				// Property2 of the form "id*value" gives the node its id, taken from the text
				// after the first '*'.
				if (@object.property2 != null && @object.property2 != "" && @object.property2.Length > 1 && @object.property2[0] == 'i' && @object.property2[1] == 'd')
				{
					string[] array = @object.property2.Split('*');
					resourceNode.id = array[1];
				}
				// The node is already on the map, but only nodes not inside an obstacle tile are
				// recorded in `resources`.
				bool flag2 = false;
				foreach (TMXTile tile in obstacles.tiles)
				{
					if (tile.boundingBox().Contains(vector))
					{
						flag2 = true;
						break;
					}
				}
				if (!flag2)
				{
					resources.Add(resourceNode);
				}
			}
			else if (@object.type == "droppoint")
			{
				// The drop point tile is recorded but not added to the map.
				specialTile specialTile = new specialTile();
				specialTile.tmxobject = @object;
				specialTile.x = vector.x;
				specialTile.y = vector.y;
				specialTiles.Add(specialTile);
				dropPoint = vector;
				if (!flag)
				{
					dropPoint = getGridVectByVector(dropPoint);
				}
				if (@object.name == "req")
				{
					requirsLandingCollide = true;
				}
				if (@object.property1 != null && @object.property1 != "" && @object.property1 == "nocrash")
				{
					noCrash = true;
				}
			}
			else if (@object.type == "enemy")
			{
				// 999 means no health override was given.
				float num2 = 999f;
				bool flag3 = false;
				if (@object.property2 != null && @object.property2 != "")
				{
					// Property2 holds '*'-separated tags: "cmplt" removes the enemy once this
					// level or the objective planet is complete, and "hp=value" sets its health,
					// for example "hp=25" gives 25.
					string[] array2 = @object.property2.Split('*');
					foreach (string text in array2)
					{
						if (text == "cmplt")
						{
							if (StatsAndModiferManager.isPlanetComplete(level) || StatsAndModiferManager.isPlanetComplete(objectivePlanet))
							{
								flag3 = true;
								break;
							}
							continue;
						}
						if (text != "" && text[0] == 'h' && text[1] == 'p')
						{
							num2 = float.Parse(text.Split('=')[1], System.Globalization.CultureInfo.InvariantCulture);
						}
					}
				}
				if (flag3)
				{
					continue;
				}
				Enemy enemy = EnemyCreator.createEnemyByString(@object.name);
				enemy.tmxobject = @object;
				if (@object.property1 != null && @object.property1 != "" && @object.property1 == "isObjective")
				{
					enemy.isObjective = true;
					UnityEngine.Debug.Log("Objective!");
				}
				// The whole property2 becomes the id, unless it is exactly "*cmplt".
				if (@object.property2 != null && @object.property2 != "" && @object.property2 != "*cmplt")
				{
					enemy.id = @object.property2;
				}
				// For kill objectives, an enemy whose id is already marked complete is not spawned
				// again.
				if (objectiveIsKill != "" && StatsAndModiferManager.isPlanetComplete(enemy.id))
				{
					UnityEngine.Debug.Log("it continued");
					continue;
				}
				// Enemies are placed at the object position without grid snapping.
				float x = vector.x;
				float y = vector.y;
				enemy.setEnemyAtExactSpot(new Vector2(x, y));
				if (enemy.dashesToPlayer)
				{
					// Enemies that dash toward the player remember where they started.
					enemy.spawnPoint = enemy.GetPosition();
				}
				PlanetEnemyManager.addEnemyToTheList(enemy);
				map.AddChild(enemy);
				if (num2 != 999f)
				{
					enemy.setHealth(num2);
				}
				enemy.sortZ = 4f;
				enemy.setupOutline();
				enemy.setOutlineColor(Color.red);
				if (@object.property1 != null && @object.property1 != "")
				{
					// Property1 "forsure" followed by space-separated item names makes each name a
					// guaranteed drop, for example "forsure gem key" adds gem and key.
					string[] array3 = @object.property1.Split(' ');
					if (array3[0] == "forsure")
					{
						string[] array4 = array3;
						foreach (string text2 in array4)
						{
							if (text2 != "forsure")
							{
								enemy.addItemToDefinitelyDrop(text2);
							}
						}
					}
				}
			}
			else if (@object.type == "ladder")
			{
				// Shifted 4 pixels right, then snapped even on a manual load, then aligned to the
				// background tile that contains it.
				vector.x += 4f;
				vector = getGridVectByVector(vector);
				ladder ladder = new ladder();
				ladder.tmxobject = @object;
				ladder.x = vector.x;
				ladder.y = vector.y;
				ladder.sortZ = 2f;
				map.AddChild(ladder);
				specialTiles.Add(ladder);
				ladders.Add(ladder);
				SnapFContainerToTile(ladder);
				// Property1 names a sprite, unless it is empty or a single space.
				if (@object.property1 != null && @object.property1 != "" && @object.property1 != " ")
				{
					ladder.setSprite(@object.property1);
				}
			}
			else if (@object.type == "door")
			{
				ShipDoor shipDoor = new ShipDoor();
				if (!flag)
				{
					// Grid-placed doors sit half a tile lower.
					vector = getGridVectByVector(vector);
					vector.y -= 8f;
				}
				shipDoor.tmxobject = @object;
				shipDoor.x = vector.x;
				shipDoor.y = vector.y;
				shipDoor.sortZ = 4f;
				map.AddChild(shipDoor);
				doors.Add(shipDoor);
				if (@object.property1 != "")
				{
					shipDoor.id = @object.property1;
				}
				// Name "l" is a lock; property2 "pl=level=planet" makes it open once that planet
				// reaches that level.
				if (@object.name == "l")
				{
					shipDoor.lockit();
					if (@object.property2 != null && @object.property2 != "")
					{
						string[] array5 = @object.property2.Split('=');
						if (array5[0] == "pl")
						{
							shipDoor.unlocksOnPL = true;
							shipDoor.plUnlock = int.Parse(array5[1]);
							shipDoor.planet = array5[2];
						}
					}
				}
				else if (@object.name == "k")
				{
					// Name "k" needs a key. Property2 is '='-separated: user, optional sprite to
					// swap to, optional detail text, and "exp" as the fourth part to make it
					// explode.
					shipDoor.lockit();
					shipDoor.needsKey = true;
					string[] array6 = @object.property2.Split('=');
					shipDoor.user = array6[0];
					if (array6.Length > 1 && array6[1] != shipDoor.getSpriteString())
					{
						shipDoor.swapDoor(array6[1]);
					}
					if (array6.Length > 2)
					{
						shipDoor.detailString = array6[2];
					}
					if (array6.Length > 3 && array6[3] == "exp")
					{
						shipDoor.explodes = true;
					}
				}
			}
			else if (@object.type == "interactable")
			{
				// Snapped copy of the position; jetstreams and "clear" tiles use the unsnapped
				// `vector` instead.
				Vector2 vector3 = vector;
				if (!flag)
				{
					vector3 = getGridVectByVector(vector3);
				}
				if (@object.name == "jetstream")
				{
					specialTile specialTile2 = new specialTile();
					specialTile2.tmxobject = @object;
					specialTile2.amount = 10;
					// The vent interval comes from property1, parsed with the invariant culture.
					specialTile2.cooldownog = float.Parse(@object.property1, System.Globalization.CultureInfo.InvariantCulture);
					specialTile2.isAirEmitter = true;
					specialTile2.x = vector.x;
					specialTile2.y = vector.y;
					map.AddChild(specialTile2);
					specialTiles.Add(specialTile2);
					specialTile2.descriptor = "Gas seems to be venting here";
				}
				else if (@object.name == "chest")
				{
					// Only rolls 91–99 spawn a chest, about 9 in 100.
					if (UnityEngine.Random.Range(0, 100) > 90)
					{
						TreasureChest treasureChest = new TreasureChest();
						treasureChest.tmxobject = @object;
						treasureChest.x = vector3.x;
						treasureChest.y = vector3.y;
						treasureChest.sortZ = 4f;
						map.AddChild(treasureChest);
						specialTiles.Add(treasureChest);
						treasureChest.addSelelctor();
						treasureChest.setAbsoluteBaseSpritePositionIncontainter(0f, 2f);
					}
				}
				else
				{
					specialTile specialTile3 = new specialTile();
					specialTile3.tmxobject = @object;
					specialTile3.x = vector3.x;
					specialTile3.y = vector3.y;
					if (@object.name == "pachinko")
					{
						specialTile3.canInteract = true;
						specialTile3.setSprite("pachinko");
						if (!flag)
						{
							specialTile3.y -= 8f;
						}
						specialTile3.callsPanchinko = true;
					}
					else
					{
						// Property1 is handed to the tile as its interaction setting.
						specialTile3.setAsCanInteract(@object.property1);
					}
					specialTile3.sortZ = 4f;
					bool flag4 = false;
					// A "clear" tile is an invisible trigger that clears fog when touched and is
					// sized to the map object.
					if (@object.name == "clear")
					{
						float y2 = vector.y;
						Vector2 vector4 = new Vector2(vector.x - 8f, y2);
						if (flag)
						{
							vector4 = vector;
						}
						specialTile3.setIsVisible(false);
						specialTile3.touchToActivate = true;
						specialTile3.clearsFog = true;
						specialTile3.cooldown = 5f;
						specialTile3.y = vector4.y;
						specialTile3.x = vector4.x;
						// Grid-placed triggers are moved so the object's rectangle is centred: up
						// by half the tile height, down by half the object height, and right by
						// half its width.
						if (!flag)
						{
							specialTile3.y += specialTile3.height / 2f;
							specialTile3.y -= @object.height / 2f;
							specialTile3.x += @object.width / 2f;
						}
						specialTile3.tmxobject = @object;
						specialTile3.width = @object.width;
						specialTile3.height = @object.height;
						map.AddChild(specialTile3);
						specialTiles.Add(specialTile3);
					}
					else
					{
						// Any other name is a list of '='-separated flags, for example "exp=t=hs"
						// makes the tile explode, activate on touch and hide its selector.
						string[] array7 = @object.name.Split('=');
						foreach (string text3 in array7)
						{
							if (text3 == "addb" || text3 == "add")
							{
								// "add" passes true and "addb" passes false as the backwards
								// argument; both use property2 as the added sprite.
								bool backwards = true;
								if (text3 == "addb")
								{
									backwards = false;
								}
								if (@object.property2 != null && @object.property2 == "aliendisplay")
								{
									specialTile3.noINfo = true;
								}
								specialTile3.setAddsSprite(@object.property2, backwards);
							}
							else if (text3 == "dmg")
							{
								specialTile3.switchesDamage = true;
							}
							else
							{
								// A token of the form "pl*planet*amount" gates the tile on that
								// planet's level.
								if (text3[0] == 'p' && text3[1] == 'l')
								{
									string[] array8 = text3.Split('*');
									specialTile3.needsPL = true;
									specialTile3.planet = array8[1];
									specialTile3.amount = int.Parse(array8[2]);
									continue;
								}
								if (text3 == "crumbleRoof")
								{
									specialTile3.setAsPullDownCrumble(@object);
									continue;
								}
								// "+8" raises a grid-placed tile by half a tile.
								if (text3 == "+8")
								{
									if (!flag)
									{
										specialTile3.y += 8f;
									}
									continue;
								}
								if (text3 == "exp")
								{
									specialTile3.setAsExplode();
									continue;
								}
								if (text3 == "cexp")
								{
									specialTile3.setAsChargeExplode(float.Parse(@object.property2, System.Globalization.CultureInfo.InvariantCulture));
									continue;
								}
								if (text3 == "door")
								{
									string tmxProperty = @object.property2;
									specialTile3.setAsEffectsDoor(tmxProperty);
									continue;
								}
								if (text3 == "t")
								{
									specialTile3.touchToActivate = true;
									continue;
								}
								if (text3 == "activated")
								{
									specialTile3.id = @object.property2;
									continue;
								}
								if (text3 == "activator")
								{
									specialTile3.setAsActivateSomething(@object.property2);
									continue;
								}
								if (text3 == "shoots")
								{
									specialTile3.setAsShoots();
									continue;
								}
								if (text3 == "objective")
								{
									specialTile3.isObjective = true;
									continue;
								}
								if (text3 == "event")
								{
									specialTile3.createEvent = true;
									specialTile3.id = @object.property2;
									continue;
								}
								if (text3 == "hs")
								{
									flag4 = true;
								}
							}
						}
						map.AddChild(specialTile3);
						// Flagged tiles are drawn at 1.5, overriding the 4 set above.
						specialTile3.sortZ = 1.5f;
						specialTile3.setAbsoluteBaseSpritePositionIncontainter(0f, 2f);
						specialTiles.Add(specialTile3);
						specialTile3.addSelelctor();
						if (flag4)
						{
							specialTile3.hideSelector();
						}
					}
				}
			}
			else if (@object.type == "NPC")
			{
				// On the finale map, once the game is complete, no NPC is spawned; on the homebase
				// map, only "talker" NPCs are dropped.
				if ((saveString == "finale" && StatsAndModiferManager.isPlanetComplete("game")) || (saveString == "homebase" && StatsAndModiferManager.isPlanetComplete("game") && @object.property1.Split('*')[0] == "talker"))
				{
					continue;
				}
				bool flag5 = false;
				if (@object.property2 != null && @object.property2 != "")
				{
					string[] array9 = @object.property2.Split('*');
					foreach (string text4 in array9)
					{
						if (text4 == "cmplt" && (StatsAndModiferManager.isPlanetComplete(level) || StatsAndModiferManager.isPlanetComplete(objectivePlanet)))
						{
							flag5 = true;
							break;
						}
					}
				}
				if (flag5)
				{
					continue;
				}
				if (npcs == null)
				{
					npcs = new List<NPC>();
				}
				// `flag6` decides whether the NPC is tinted grey, and `flag7` whether it spawns at
				// all.
				bool flag6 = true;
				bool flag7 = true;
				if (@object.property2 == "hire")
				{
					// A "hire" NPC appears only on rolls 90–99, 10 in 100.
					if (UnityEngine.Random.Range(0, 100) < 90)
					{
						flag7 = false;
					}
				}
				else if (@object.property2 != null && @object.property2 != "")
				{
					string[] array10 = @object.property2.Split('*');
					// Property2 "req*condition[*extra]" gates the NPC. Conditions are "sml=n" for
					// map level n, "dy=n", and "pl=level&planet" for a planet zone level.
					if (array10[0] == "req")
					{
						string[] array11 = array10[1].Split('=');
						switch (array11[0])
						{
						case "sml":
							if (int.Parse(array11[1]) == StatsAndModiferManager.getMapLevel())
							{
								flag7 = true;
							}
							else
							{
								flag7 = false;
							}
							break;
						case "dy":
						{
							int num = int.Parse(array11[1]);
							if (StatsAndModiferManager.getDY() == num)
							{
								flag7 = true;
							}
							else
							{
								flag7 = false;
							}
							break;
						}
						case "pl":
						{
							string[] array12 = array11[1].Split('&');
							int num5 = int.Parse(array12[0]);
							if (StatsAndModiferManager.getPlanetZoneLevel(array12[1]) == num5)
							{
								flag7 = true;
							}
							else
							{
								flag7 = false;
								// This continue applies to the enclosing object loop, so a failed
								// "pl" requirement skips the NPC at once.
								continue;
							}
							break;
						}
						}
						// An optional third part adds a further gate: "pnc=planet" hides the NPC
						// once that planet is complete, "pc=planet" hides it until then, and
						// "pl=level&planet" hides it unless the level matches.
						if (array10.Length > 2)
						{
							string[] array13 = array10[2].Split('=');
							if (array13[0] == "pnc" && StatsAndModiferManager.isPlanetComplete(array13[1]))
							{
								flag7 = false;
							}
							else if (array13[0] == "pc" && !StatsAndModiferManager.isPlanetComplete(array13[1]))
							{
								flag7 = false;
							}
							else if (array13[0] == "pl")
							{
								string[] array14 = array13[1].Split('&');
								if (array14.Length >= 2 && StatsAndModiferManager.getPlanetZoneLevel(array14[1]) != int.Parse(array14[0]))
								{
									flag7 = false;
								}
							}
						}
					}
				}
				bool isHostile = false;
				if (@object.property1 != null && @object.property1 != "")
				{
					// Property1 is '*'-separated. A third part "r" overrides all earlier gates
					// with a 9 in 100 chance (rolls 91–99); otherwise a second part "hostile"
					// marks the NPC hostile.
					string[] array15 = @object.property1.Split('*');
					if (array15.Length > 2 && array15[2] == "r")
					{
						if (UnityEngine.Random.Range(0, 100) > 90)
						{
							flag7 = true;
						}
						else
						{
							flag7 = false;
						}
					}
					else if (array15.Length > 1 && array15[1] == "hostile")
					{
						isHostile = true;
					}
				}
				if (!flag7)
				{
					continue;
				}
				NPC nPC = new NPC();
				nPC.sortZ = 0f;
				nPC.tmxobject = @object;
				nPC.setupNPC(@object, map);
				if (flag)
				{
					nPC.setTotallyAtPosition(vector);
				}
				if (nPC.sortZ == 0f)
				{
					nPC.sortZ = 4f;
				}
				// Whatever sortZ `setupNPC` left, the final value is 2 for traders and 3 for all
				// others.
				if (nPC.isTrader)
				{
					flag6 = false;
					nPC.sortZ = 2f;
				}
				else
				{
					nPC.sortZ = 3f;
				}
				// Grid-placed NPCs are aligned to a background tile, and that spot becomes their
				// target position.
				if (!flag)
				{
					SnapFContainerToTile(nPC);
					nPC.desiredPosition = nPC.GetPosition();
				}
				if (isHostile)
				{
					nPC.id = "hostile";
				}
				map.AddChild(nPC);
				nPC.y += 1f;
				// Service NPCs keep their colours; all others are drawn grey.
				if (nPC.isShipyard || nPC.isTalk || nPC.isRepair || nPC.isTrader || nPC.isAgency)
				{
					flag6 = false;
				}
				if (flag6)
				{
					nPC.SetEntireActorColor(Color.gray);
				}
				// The target is raised one pixel and applied before the NPC is marked grounded.
				nPC.desiredPosition.y++;
				nPC.SetAtDesiredPosition();
				nPC.onGround = true;
				npcs.Add(nPC);
				if (!flag)
				{
					// Snapped again after repositioning, then lowered by a quarter of the NPC's
					// height.
					SnapFContainerToTile(nPC);
					nPC.y -= nPC.height / 4f;
				}
			}
			else if (@object.type == "platform")
			{
				if (@object.name == "movingPlatform")
				{
					// Property1 and property2 are parsed as the two numeric settings of the moving
					// platform, which is placed at the unsnapped position.
					movingPlatform movingPlatform = new movingPlatform(vector, float.Parse(@object.property1, System.Globalization.CultureInfo.InvariantCulture), float.Parse(@object.property2, System.Globalization.CultureInfo.InvariantCulture));
					movingPlatform.tmxobject = @object;
					movingPlatform.sortZ = 4f;
					map.AddChild(movingPlatform);
					specialTiles.Add(movingPlatform);
				}
				else if (@object.name == "crumblePlatform")
				{
					Vector2 vector5 = vector;
					vector5 = getGridVectByVector(vector5);
					specialTile specialTile4 = new specialTile();
					specialTile4.x = vector5.x;
					specialTile4.tmxobject = @object;
					specialTile4.y = vector5.y;
					specialTile4.setAsCrumblingPlatform(@object.property1);
					specialTile4.sortZ = 4f;
					map.AddChild(specialTile4);
					specialTile4.descriptor = "this doesn't seem safe";
					specialTiles.Add(specialTile4);
					// The crumble delay comes from property2.
					specialTile4.cooldown = float.Parse(@object.property2, System.Globalization.CultureInfo.InvariantCulture);
				}
				else if (@object.name == "crumbleRoof")
				{
					Vector2 vector6 = vector;
					vector6 = getGridVectByVector(vector6);
					specialTile specialTile5 = new specialTile();
					specialTile5.x = vector6.x;
					specialTile5.y = vector6.y;
					specialTile5.setAsCrumblingRoof(@object.property1);
					specialTile5.sortZ = 4f;
					map.AddChild(specialTile5);
					specialTile5.tmxobject = @object;
					specialTiles.Add(specialTile5);
					specialTile5.descriptor = "This looks like it can collapse";
				}
				else if (@object.name == "dripper")
				{
					Vector2 vector7 = vector;
					vector7 = getGridVectByVector(vector7);
					specialTile specialTile6 = new specialTile();
					specialTile6.tmxobject = @object;
					specialTile6.x = vector7.x;
					specialTile6.y = vector7.y;
					specialTile6.setAsDripper(@object.property1);
					// The period is property2 plus a random extra up to the tile's current
					// cooldownog, so two drippers with the same property2 usually drip at
					// different times.
					specialTile6.cooldownog = float.Parse(@object.property2, System.Globalization.CultureInfo.InvariantCulture) + UnityEngine.Random.Range(0f, specialTile6.cooldownog);
					specialTile6.cooldown = specialTile6.cooldownog;
					specialTile6.sortZ = 4f;
					map.AddChild(specialTile6);
					specialTile6.descriptor = "The substance falling from this point might be hazardous";
					specialTiles.Add(specialTile6);
				}
				else if (@object.name == "platform")
				{
					if (@object.property2 != null && @object.property2 != "")
					{
						// Property2 "pl=planet&level" shows the platform only at that exact planet
						// level; the planet comes first here, the reverse of the NPC form.
						string[] array16 = @object.property2.Split('=');
						if (array16[0] == "pl")
						{
							string[] array17 = array16[1].Split('&');
							int num6 = int.Parse(array17[1]);
							if (StatsAndModiferManager.getPlanetZoneLevel(array17[0]) != num6)
							{
								continue;
							}
						}
					}
					Vector2 vector8 = vector;
					Vector2 vector9 = getGridVectByVector(vector8);
					int[] array18 = map.getGridPositionForVector(vector9);
					// The solid tile goes one row above the object's cell, with indices clamped
					// into the `tempTiles` bounds.
					array18[1]--;
					if (array18[0] < 0)
					{
						array18[0] = 0;
					}
					if (array18[1] < 0)
					{
						array18[1] = 0;
					}
					if (array18[0] >= obstacles.tempTiles.GetLength(0))
					{
						array18[0] = obstacles.tempTiles.GetLength(0) - 1;
					}
					if (array18[1] >= obstacles.tempTiles.GetLength(1))
					{
						array18[1] = obstacles.tempTiles.GetLength(1) - 1;
					}
					obstacles.tempTiles[array18[0], array18[1]] = new TMXTile();
					obstacles.tempTiles[array18[0], array18[1]].setSprite(@object.property1);
					map.AddChild(obstacles.tempTiles[array18[0], array18[1]]);
					obstacles.tempTiles[array18[0], array18[1]].x = vector9.x;
					obstacles.tempTiles[array18[0], array18[1]].y = vector9.y;
					specialTile specialTile7 = new specialTile();
					specialTile7.tmxobject = @object;
					specialTile7.x = vector9.x;
					specialTile7.y = vector9.y;
					// The object's spot is rewritten to the snapped world position.
					@object.spot.x = specialTile7.x;
					@object.spot.y = specialTile7.y;
					specialTiles.Add(specialTile7);
				}
			}
			else if (@object.type == "data")
			{
				if (@object.property2 != null && @object.property2 != "")
				{
					// Property2 "x=planet=level" shows the data only while that planet's zone
					// level is below the given level.
					string[] array19 = @object.property2.Split('=');
					if (array19.Length > 2 && StatsAndModiferManager.getPlanetZoneLevel(array19[1]) < int.Parse(array19[2]))
					{
						DROPdata dROPdata = new DROPdata(@object.name);
						dROPdata.tmxobject = @object;
						dROPdata.setupOutline();
						dROPdata.setOutlineColor(Color.yellow);
						dROPdata.isPickup = false;
						dROPdata.detailString = @object.property1;
						dROPdata.setTotallyAtPosition(vector);
						dROPdata.setAsDropZoneData(array19[1], int.Parse(array19[2]));
						dropItems.Add(dROPdata);
						map.AddChild(dROPdata);
						dROPdata.sortZ = 4f;
						if (@object.property1 != null && @object.property1 != "")
						{
							string[] array20 = @object.property1.Split('=');
							// Property1 "qi=n" makes pickup add quest item n to the log, replacing
							// the detail text.
							if (array20[0] == "qi")
							{
								dROPdata.detailString = "New Item added to log";
								dROPdata.givesQuestItem = true;
								dROPdata.questItem = int.Parse(array20[1]);
							}
						}
						continue;
					}
					// A lone "objective" shows the data only until this level is complete, and
					// then drops it entirely.
					if (array19.Length == 1)
					{
						if (array19[0] == "objective" && !StatsAndModiferManager.isPlanetComplete(level))
						{
							DROPdata dROPdata2 = new DROPdata(@object.name);
							dROPdata2.tmxobject = @object;
							dROPdata2.isPickup = false;
							dROPdata2.setupOutline();
							dROPdata2.setOutlineColor(Color.yellow);
							dROPdata2.detailString = @object.property1;
							dROPdata2.setTotallyAtPosition(vector);
							dROPdata2.setAsObjective(@object.property1);
							dROPdata2.adjustPLanetLevel = false;
							dropItems.Add(dROPdata2);
							map.AddChild(dROPdata2);
							dROPdata2.sortZ = 4f;
							if (@object.property1 != null && @object.property1 != "")
							{
								string[] array21 = @object.property1.Split('=');
								if (array21[0] == "qi")
								{
									dROPdata2.detailString = "New Item added to log";
									dROPdata2.givesQuestItem = true;
									dROPdata2.questItem = int.Parse(array21[1]);
								}
							}
							continue;
						}
						if (array19[0] == "objective")
						{
							continue;
						}
					}
				}
				// Any other data object with a property1 becomes plain readable data, including
				// those whose level gate above was already met.
				if (@object.property1 != null && @object.property1 != "")
				{
					DROPdata dROPdata3 = new DROPdata(@object.name);
					dROPdata3.tmxobject = @object;
					dROPdata3.isPickup = false;
					dROPdata3.detailString = @object.property1;
					dROPdata3.setupOutline();
					dROPdata3.setOutlineColor(Color.yellow);
					dROPdata3.setTotallyAtPosition(vector);
					dROPdata3.setAsJustData(@object.property1);
					dROPdata3.justData = true;
					dROPdata3.adjustPLanetLevel = false;
					dropItems.Add(dROPdata3);
					map.AddChild(dROPdata3);
					dROPdata3.sortZ = 4f;
					if (@object.property1 != null && @object.property1 != "")
					{
						string[] array22 = @object.property1.Split('=');
						if (array22[0] == "qi")
						{
							dROPdata3.detailString = "New Item added to log";
							dROPdata3.givesQuestItem = true;
							dROPdata3.questItem = int.Parse(array22[1]);
						}
					}
				}
			}
			else
			{
				if (@object.type == "dropItem")
				{
					string text5 = "";
					if (@object.property1 != null && @object.property1 != "")
					{
						// Property1 is a unique id; an item whose id is already recorded is not
						// placed again.
						if (StatsAndModiferManager.hasID(@object.property1))
						{
							continue;
						}
						text5 = @object.property1;
					}
					// The four coin names become coins; every other name is an item.
					if (@object.name != "coin" && @object.name != "gcoin" && @object.name != "ccoin" && @object.name != "scoin")
					{
						DroppableItem droppableItem = null;
						// A name starting with '*' is an inventory item string with the '*'
						// removed, for example "*sword" gives "sword". If that yields nothing, the
						// name is tried as a drop item string.
						if (@object.name != "" && @object.name != " " && @object.name[0] == '*')
						{
							string text6 = "";
							for (int k = 1; k < @object.name.Length; k++)
							{
								text6 += @object.name[k];
							}
							CRInventoryItem item = MasterItemGenerator.GenerateInventoryItemByString(text6);
							if (item != null)
							{
								droppableItem = new DroppableItem();
								droppableItem.SetupFromItem(item);
							}
						}
						if (droppableItem == null)
						{
							droppableItem = MasterItemGenerator.generateDropItemByString(@object.name);
						}
						// If neither lookup gives an item, nothing is placed for this object.
						if (droppableItem != null)
						{
							droppableItem.tmxobject = @object;
							droppableItem.x = vector.x;
							droppableItem.y = vector.y;
							droppableItem.desiredPosition.x = vector.x;
							droppableItem.desiredPosition.y = vector.y;
							map.AddChild(droppableItem);
							dropItems.Add(droppableItem);
							droppableItem.sortZ = 3f;
							// Velocities are zeroed so the item rests where placed.
							droppableItem.setYvecTo(0f);
							droppableItem.setXvecTo(0f);
							if (text5 != "")
							{
								droppableItem.id = text5;
								droppableItem.isUnique = true;
							}
						}
						continue;
					}
					Coin coin = new Coin();
					coin.tmxobject = @object;
					coin.setTotallyAtPosition(vector);
					coin.setYvecTo(0f);
					coin.setXvecTo(0f);
					if (@object.name == "gcoin")
					{
						coin.SetAsGold();
					}
					else if (@object.name == "ccoin")
					{
						coin.SetAsCopper();
					}
					else if (@object.name == "scoin")
					{
						coin.SetAsSilver();
					}
					else
					{
						// Plain "coin" is made copper, like "ccoin".
						coin.SetAsCopper();
					}
					coins.Add(coin);
					map.AddChild(coin);
					coin.sortZ = 3f;
					continue;
				}
				if (@object.type == "sprite")
				{
					bool flag8 = false;
					if (@object.property2 != null && @object.property2 != "")
					{
						string[] array23 = @object.property2.Split('*');
						foreach (string text7 in array23)
						{
							if (text7 == "cmplt" && (StatsAndModiferManager.isPlanetComplete(level) || StatsAndModiferManager.isPlanetComplete(objectivePlanet)))
							{
								flag8 = true;
								break;
							}
						}
					}
					if (flag8)
					{
						continue;
					}
					// The tile only records the object; the drawn sprite is added to the map
					// separately.
					specialTile specialTile8 = new specialTile();
					specialTile8.tmxobject = @object;
					specialTiles.Add(specialTile8);
					if (!flag)
					{
						vector = getGridVectByVector(vector);
					}
					FSprite fSprite = new FSprite(@object.name);
					fSprite.x = vector.x;
					fSprite.y = vector.y;
					specialTile8.x = vector.x;
					specialTile8.y = vector.y;
					map.AddChild(fSprite);
					fSprite.sortZ = 2f;
					// "moveback" draws the sprite behind everything else in the map.
					if (@object.property1 != null && @object.property1 != "" && @object.property1 == "moveback")
					{
						fSprite.sortZ = 0f;
						fSprite.MoveToBack();
					}
					// "ignorePos" places the sprite at the flipped but unsnapped position.
					if (!flag && @object.property2 != null && @object.property2 != "" && @object.property2 == "ignorePos")
					{
						fSprite.x = vector2.x;
						fSprite.y = vector2.y;
					}
				}
				else if (@object.type == "smoke")
				{
					// Smoke is always snapped, even on a manual load; property1 sets its interval.
					Vector2 vector10 = getGridVectByVector(vector);
					specialTile specialTile9 = new specialTile();
					specialTile9.tmxobject = @object;
					specialTile9.x = vector10.x;
					specialTile9.y = vector10.y;
					specialTile9.setAsSmoker();
					specialTile9.cooldownog = float.Parse(@object.property1, System.Globalization.CultureInfo.InvariantCulture);
					map.AddChild(specialTile9);
					specialTiles.Add(specialTile9);
				}
				else if (@object.type == "reveal")
				{
					specialTile specialTile10 = new specialTile();
					specialTile10.tmxobject = @object;
					specialTile10.revealsMap = true;
					specialTile10.touchToActivate = true;
					specialTile10.width = @object.width;
					specialTile10.height = @object.height;
					specialTile10.canInteract = true;
					specialTile10.x = vector.x;
					specialTile10.y = vector.y;
					map.AddChild(specialTile10);
					specialTile10.cooldown = 1.2f;
					specialTiles.Add(specialTile10);
					// Each reveal gets a random id from 0 to 99999.
					specialTile10.id = "reveal" + UnityEngine.Random.Range(0, 100000);
					UnityEngine.Debug.Log("added reveal");
				}
				else if (@object.type == "usable")
				{
					specialTile specialTile11 = new specialTile();
					specialTile11.setSprite(@object.name);
					// Property1 configures what using the tile does.
					specialTile11.SetAsUsable(@object.property1);
					specialTile11.tmxobject = @object;
					specialTiles.Add(specialTile11);
					if (!flag)
					{
						vector = getGridVectByVector(vector);
					}
					specialTile11.x = vector.x;
					specialTile11.y = vector.y;
					map.AddChild(specialTile11);
					specialTile11.sortZ = 2f;
					if (!flag && @object.property2 != null && @object.property2 != "" && @object.property2 == "ignorePos")
					{
						specialTile11.x = vector2.x;
						specialTile11.y = vector2.y;
					}
				}
			}
		}
	}

	/// <summary>
	/// Linear search returning the first node with that id, or null when none matches or before
	/// objects were generated.
	/// </summary>
	public ResourceNode getResourceNodeById(string str)
	{
		if (resources != null)
		{
			for (int i = 0; i < resources.Count; i++)
			{
				if (resources[i].id == str)
				{
					return resources[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Snaps a world position to its tile. For example, with mapHeight 320 and v = (37, 100), the
	/// cell is (1, 15), which gives x = 1 * 16 + 8 = 24 and y = 320 - 240 + 16 = 96.
	/// </summary>
	public Vector2 getGridVectByVector(Vector2 v)
	{
		int[] array = getGridPositionForVector(v);
		return new Vector2(array[0] * 16 + 8, (float)map.mapHeight - (float)array[1] * 16f + 16f);
	}

	/// <summary>
	/// Returns the point at fraction t of the way from p0 to p1; t is not clamped, and equal points
	/// return p0.
	/// </summary>
	private Vector2 IntermediatePoint(Vector2 p0, Vector2 p1, float t)
	{
		Vector2 vector = p1 - p0;
		float magnitude = vector.magnitude;
		if (magnitude == 0f)
		{
			return p0;
		}
		Vector2 normalized = vector.normalized;
		return p0 + normalized * (magnitude * t);
	}

	/// <summary>
	/// Same conversion as `getGridPositionForVector`, but based on the actor's target position
	/// rather than its drawn one.
	/// </summary>
	public int[] getActorGridposition(CRactor player)
	{
		int[] array = new int[2];
		int value = (int)Mathf.Floor((player.desiredPosition.x - 8f) / 16f);
		int value2 = (int)Mathf.Floor(((float)map.mapHeight - player.desiredPosition.y + 16f + 8f) / 16f);
		array[0] = value;
		array[1] = value2;
		return array;
	}

	/// <summary>
	/// Columns count from x = 8 in 16-pixel steps, and rows count down from the top using the map
	/// height. Results can fall outside the map, which is why the platform branch clamps them.
	/// </summary>
	public int[] getGridPositionForVector(Vector2 v)
	{
		int[] array = new int[2];
		int value = (int)Mathf.Floor((v.x - 8f) / 16f);
		int value2 = (int)Mathf.Floor(((float)map.mapHeight - v.y + 16f + 8f) / 16f);
		array[0] = value;
		array[1] = value2;
		return array;
	}

	/// <summary>
	/// Scans every background tile; if several contain the point the last one wins, and if none
	/// does the container is left where it is.
	/// </summary>
	public void SnapFContainerToTile(FContainer c)
	{
		Vector2 v = new Vector2(c.x, c.y);
		for (int i = 0; i < background.tiles.Count; i++)
		{
			if (background.tiles[i].boundingBox().Contains(v))
			{
				c.x = background.tiles[i].x;
				c.y = background.tiles[i].y;
			}
		}
	}
}
