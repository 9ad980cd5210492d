/*
 * Builds a half-scale schematic of a ship. It holds a white outline, a black silhouette, a tile
 * grid, obstacle tiles, station entries, fire and leak markers and gun items. Ship coordinates are
 * halved and shifted by half the ship's adjusted position. Update fades the view in, rebuilds the
 * markers when their count no longer matches the ship, and shows station damage. Moving a station
 * runs through CheckForEntryGrab, then alignStationToTilesandCheckintersect while dragging, then
 * InstallStation or SnapBackEntry, with ClearEntry dropping the grab.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShipTechnical : FContainer {
	/// <summary>
	/// Indexed like the ship's background tiles; a cell is null wherever the ship has no background
	/// tile.
	/// </summary>
	CRobject[,] tiles;

	public int shipIndex;

	public string id;

	public float width;
	public float height;
	public float adjustedPositionX;
	public float adjustedPositionY;
	public List<StationEntry> stations;

	public List<CRobject> obstacles;

	public List<CRobject> background;

	public CRobject center;

	/// <summary>
	/// The station entry being moved by the player, or null when nothing is grabbed.
	/// </summary>
	StationEntry grabbedEntry;
	/// <summary>
	/// Position the grabbed entry had before the drag, restored by SnapBackEntry.
	/// </summary>
	public Vector2 lastSpot;

	public bool showOutline;

	int fireorleakcounter;

	public List<FireOrLeakEntry> firesOrLeaks;

	Ship originalShip;

	public CRInventoryItem[] guns;

	List<FSprite> outline;

	public bool reset;
	public ShipTechnical (Ship ship) {
		originalShip = ship;


		firesOrLeaks = new List<FireOrLeakEntry>();
		outline = new List<FSprite>();
		alpha = 0;

		// Six slots; the constructor reads the ship's guns at indices 0 to 5, so the ship's gun
		// array needs at least six entries.
		guns = new CRInventoryItem[6];

		stations = new List<StationEntry>();
		obstacles = new List<CRobject>();
		background = new List<CRobject>();
		adjustedPositionX = ship.GetAdjustedPosition().x / 2;
		adjustedPositionY = ship.GetAdjustedPosition().y / 2;
		id = ship.id;

		shipIndex = ShipManager.getShipsIndex(ship);
		FSprite s1 = new FSprite(ship.getSpriteString());
		FSprite s2 = new FSprite(ship.getSpriteString());
		FSprite s3 = new FSprite(ship.getSpriteString());
		FSprite s4 = new FSprite(ship.getSpriteString());

		outline.Add(s1);
		outline.Add(s2);
		outline.Add(s3);
		outline.Add(s4);

		center = new CRobject();
		center.setSprite(ship.getSpriteString());
		// Halved because every schematic sprite is drawn at scale 0.5.
		width = center.width / 2;
		height = center.height / 2;


		center.setShader(FShader.SolidColored);
		center.setColor(HexToColor(DBblack()));


		s1.shader = FShader.SolidColored;
		s2.shader = FShader.SolidColored;
		s3.shader = FShader.SolidColored;
		s4.shader = FShader.SolidColored;

		s1.color = HexToColor(DBwhite());
		s2.color = HexToColor(DBwhite());
		s3.color = HexToColor(DBwhite());
		s4.color = HexToColor(DBwhite());

		// The four white copies sit one pixel up, down, left and right behind the black
		// silhouette, which is added last, so they show as a one-pixel border.
		s1.y += 1;
		s2.y -= 1;

		s3.x -= 1;
		s4.x += 1;
		s1.scale = 0.5f;	
		s2.scale = 0.5f;
		s3.scale = 0.5f;	
		s4.scale = 0.5f;
		center.scale = 0.5f;
		AddChild(s1);
		AddChild(s2);
		AddChild(s3);
		AddChild(s4);
		AddChild(center);

		// Tiles under a door or elevator are still created and stored in tiles, but are not drawn
		// or added to background. They are never snap targets for dragging, yet AlignStation and
		// GetRandomTileSpot still see them.
		tiles = new CRobject[ship.background.tempTiles.GetLength(0), ship.background.tempTiles.GetLength(1)];
		for (int i = 0; i < tiles.GetLength(1); i ++) {
			for (int j = 0; j < tiles.GetLength(0); j ++) {
				if (ship.background.getTile(j, i) != null) {
					bool shouldOmmit = false;
					if (ship.getDoors() != null) {
						foreach (ShipDoor d in ship.getDoors()) {
							if (d.boundingBox().Contains(ship.background.getTile(j,i).GetPosition())) {
								shouldOmmit = true;
							}
						}					
					}

					if (ship.getElevators() != null) {
						foreach(ShipElevator e in ship.getElevators()) {
							if (e.boundingBox().Contains(ship.background.getTile(j,i).GetPosition())) {
								shouldOmmit = true;
							}
						}

					}
					tiles[j,i] = new CRobject();

					tiles[j,i].setSprite("8x8hollowwhite");

					tiles[j,i].setColor(HexToColor(DBdarkgrey()));

					// A tile at ship x 64, with an adjusted position x of 100, lands at -50 + 64/2
					// = -18.
					Vector2 tilePos = new Vector2(-adjustedPositionX + ship.background.getTile(j,i).x/2, -adjustedPositionY + ship.background.getTile(j,i).y/2);
					tiles[j,i].SetPosition(tilePos);
					if (!shouldOmmit) {
						background.Add(tiles[j,i]);
						AddChild(tiles[j,i]);
					}

				}
			}
		}
		// The obstacle grid is walked using the background grid's dimensions.
		for (int i = 0; i < tiles.GetLength(1); i ++) {
			for (int j = 0; j < tiles.GetLength(0); j ++) {
				if (ship.obstacles.getTile(j, i) != null) {

					CRobject clone = new CRobject();

					clone.setSprite("8x8hollowwhite");
					clone.setColor(HexToColor(DBwhite()));
					Vector2 tilePos = new Vector2(-adjustedPositionX + ship.obstacles.getTile(j,i).x/2, -adjustedPositionY + ship.obstacles.getTile(j,i).y/2);
					clone.SetPosition(tilePos);

					obstacles.Add(clone);
					AddChild(clone);	


				}
			}
		}

		foreach (Stations station in ship.getAllStations()) {

			StationEntry circle = new StationEntry(MasterItemGenerator.GenerateInventoryItemByString(station.inventoryItemString));

			// "=-" assigns a negated expression: circle.x = -adjustedPositionX + station.x/2, the
			// same mapping used for tiles.
			circle.x =- adjustedPositionX + station.x/2;
			circle.y =-  adjustedPositionY + station.y/2;

			AddChild(circle);
			stations.Add(circle);

			circle.currentStation = station;
		}
		LayoutFiresOrLeaks(ship);

		for (int i = 0; i < guns.Length; i ++) {
			ShipGun g = ship.getGuns()[i];
			if (g != null) {
				CRInventoryItem toSet = MasterItemGenerator.GenerateInventoryItemByString(g.inventoryString);
				guns[i] = toSet;
			}
		}
	}


	/// <summary>
	/// Keeps drawing random cells until one holds a tile, so the grid must contain at least one
	/// tile.
	/// </summary>
	public CRobject GetRandomTileSpot () {
		bool ispot = false;
		while (!ispot) {
			int rand = Random.Range(0, tiles.GetLength(0));
			int rand2 = Random.Range(0, tiles.GetLength(1));
			if (tiles[rand,rand2] != null) {
				return tiles[rand,rand2];
			}
		}
		return null;
	}

	/// <summary>
	/// Requires a grabbed entry. Re-adds it to this container at lastSpot with full alpha, then
	/// resets lastSpot.
	/// </summary>
	public  void SnapBackEntry () {
		grabbedEntry.alpha = 1;
		grabbedEntry.RemoveFromContainer();
		AddChild(grabbedEntry);
		grabbedEntry.x = lastSpot.x;
		grabbedEntry.y = lastSpot.y;
		lastSpot = Vector2.zero;
	}
	public void LayoutFiresOrLeaks (Ship ship) {
		if (ship.getLeaks() != null) {
			foreach (HullLeak leak in ship.getLeaks()) {
				FireOrLeakEntry entry = new FireOrLeakEntry(leak, false, true);
				entry.x = -adjustedPositionX + leak.x/2;
				entry.y = -adjustedPositionY + leak.y/2;
				AddChild(entry);
				firesOrLeaks.Add(entry);
			}
		}
		if (ship.fires != null) {
			foreach(ShipFire fire in ship.getFires()) {
				FireOrLeakEntry entry = new FireOrLeakEntry(fire, true, false);
				entry.x = -adjustedPositionX + fire.x/2;
				entry.y = -adjustedPositionY + fire.y/2;
				AddChild(entry);
				firesOrLeaks.Add(entry);
			}
		}


	}

	public void ShowOutline() {
		showOutline = true;

		for (int i = 0; i < outline.Count; i ++) {
			outline[i].color = HexToColor(DByellow());
		}
	}

	public void HideOutline () {
		showOutline = false;

		for (int i = 0; i < outline.Count; i ++) {
			outline[i].color = HexToColor(DBwhite());
		}

	}

	public void Update () {

		if (alpha < 1) {
			alpha += 2 * Time.deltaTime;
		}

		// Rebuild every marker whenever the ship's fire count plus leak count differs from the
		// marker count, e.g. a new leak gives 3 against 2 markers.
		int count = 0;

		if (originalShip.fires != null) {
			count += originalShip.fires.Count;
		}
		if (originalShip.leaks != null) {
			count += originalShip.leaks.Count;
		}

		if (count != firesOrLeaks.Count) {
			foreach (FireOrLeakEntry e in firesOrLeaks) {
				e.RemoveAllChildren();
				e.RemoveFromContainer();
			}
			firesOrLeaks.Clear();

			LayoutFiresOrLeaks(originalShip);
		}


		// Removes at most one marker per update whose source is gone or detached. The break stops
		// the loop from skipping the element that shifts into index i.
		for (int i = 0; i < firesOrLeaks.Count; i ++) {
			if (firesOrLeaks[i].interactable == null || firesOrLeaks[i].interactable.container == null) {
				firesOrLeaks[i].RemoveAllChildren();
				firesOrLeaks[i].RemoveFromContainer();
				firesOrLeaks.RemoveAt(i);
				break;
			}
			// Hover checks use the sortZ of the container two levels up, so this view must sit at
			// least two containers deep.
			HoverInfoManager.checkIfHovering(firesOrLeaks[i], (int)container.container.sortZ);
		}
		for (int i = 0; i < stations.Count; i ++) {
			HoverInfoManager.checkIfHovering(stations[i], (int)container.container.sortZ);
			if (stations[i].currentStation.isDamaged()) {
				if (!stations[i].damaged.isVisible) {
					stations[i].damaged.isVisible = true; 
				}
			} else {
				if (stations[i].damaged.isVisible) {
					stations[i].damaged.isVisible = false;
				}
			}
		}
	}

	public StationEntry GetEntry () {
		return grabbedEntry;
	}

	public void CheckForEntryGrab() {
		if (Input.GetMouseButtonDown(0)) {
			if (GetEntry() == null) {
				// Grabbing is allowed only while the ship's armor is above zero; a station in use
				// or damaged is refused with a message.
				if (originalShip.armor > 0) {
					foreach (StationEntry stat in stations) {
						if (stat.container != null) {
							if (stat.boundingBox().Contains(stat.container.GetLocalMousePosition())) {
								if (stat.currentStation.inUse) {
									TextAlertManager.newShipScreenString("Station is currently in use");
									UI_MinorUpdates.NewUpdate("Station is currently in use");
								} else if (stat.currentStation.isDamaged()) {
									TextAlertManager.newShipScreenString("Can't move damaged stations");
									UI_MinorUpdates.NewUpdate("Can't use damaged stations");
								} else {
									grabbedEntry = stat;
									lastSpot = stat.GetPosition();
									return;
								}

							}
						}
					}	
				}
			}
		}


	}

	public void InstallStation (StationEntry e, Ship ship) {
		AlignStation(e, ship);
		ship.addStationToShip(e.currentStation);
		stations.Add(e);
		// Converts the entry's position from its current parent into this container's space before
		// reparenting, so it stays at the same screen spot.
		Vector2 pos = OtherToLocal(e.container,e.GetPosition());
		e.RemoveFromContainer();
		e.SetPosition(pos);
		AddChild(e);
	}

	public void ClearEntry () {
		for (int i = 0; i < stations.Count; i ++) {
			stations[i].alpha = 1;
		}
		grabbedEntry = null;
	}

	/// <summary>
	/// Finds the schematic tile under the entry and moves the real station to the matching ship
	/// tile. Ship space is twice the schematic scale, so the offsets applied to the station are
	/// doubled: 16 across and 8 down.
	/// </summary>
	public void AlignStation (StationEntry e , Ship ship) {
		// Wide stations are probed 4 units right of their position; the shift is undone only when
		// a tile matches.
		if (e.currentStation.width > 16) {
			e.x += 4;
		}
		for (int i = 0; i < tiles.GetLength(1); i ++) {
			for (int j = 0; j < tiles.GetLength(0); j ++) {

				if (tiles[j,i] != null && ship.background.getTile(j,i) != null) {

					if (tiles[j,i].boundingBox().Contains(OtherToLocal(e.container,e.GetPosition()))) {
						e.currentStation.SetPosition(ship.background.getTile(j,i).GetPosition());
						if (Mathf.Abs(e.x - tiles[j,i].x) > 1 && Mathf.Abs(e.x - tiles[j,i].x) < 8){
							if (e.x > tiles[j,i].x) {
								e.currentStation.x += 16;
							} else {
								e.currentStation.x -= 16;
							}
						}

						if (e.currentStation.height > 16) {
							e.currentStation.y -= 8;
						}

						if (e.currentStation.width > 16) {
							e.x -= 4;
							e.currentStation.x -= 8;
						}

						return;

					}
				}
			}
		}
	}

	/// <summary>
	/// Snaps the dragged entry to a background tile, or lets it follow the mouse when none fits. It
	/// then sets intersectsWall and dims to 0.2 whatever it overlaps: fire or leak markers,
	/// obstacles (tinted red) and other stations.
	/// </summary>
	public void alignStationToTilesandCheckintersect (StationEntry station) {
		Vector2 localMouse = GetLocalMousePosition();
		Vector2 mouse = station.container.GetLocalMousePosition();
		Vector2 holder = new Vector2(0,0);
		station.foundSpot = false;
		bool betterSpot = false;

		foreach (CRobject t in background) {

			// The mouse is treated as the station's center, so each tile is tested against the
			// station's lower-left corner; the last tile that matches wins.
			Vector2 calculatedMouse = new Vector2(localMouse.x - station.width/2
				, localMouse.y - station.height/2);

			Rect collisionBox = new Rect(t.x - t.width/2, t.y - t.height/2, t.width, t.height);
			if (collisionBox.Contains(calculatedMouse)) {
				// Aligns the station's lower-left corner with the tile's lower-left corner.
				holder = new Vector2(t.x - t.width/2 + station.width/2, t.y - t.height/2 + station.height/2);
				betterSpot = true;
			}
		}


		Vector2 conSpot = new Vector2(holder.x, holder.y);			

		if (betterSpot) {
			holder = LocalToOther(holder, station.container);

			station.x = holder.x;
			station.y = holder.y;
			station.foundSpot = true;
		} else {
			station.SetPosition(mouse);
			return;
		}
		// The overlap box is nudged 4 up and 1 right and trimmed 3 units at top and bottom, e.g. a
		// 16-high station checks a 10-high strip.
		conSpot.y += 4;
		conSpot.x += 1;
		Rect checkRect = new Rect(conSpot.x - station.width/2, conSpot.y - station.height/2 - 3, station.width, station.height - 6);
		station.intersectsWall = false;
		foreach (FireOrLeakEntry f in firesOrLeaks) {
			if (RXRectExtensions.CheckIntersect(f.boundingBox(), checkRect)) {
				station.intersectsWall = true;
				station.alpha = 0.2f;
			}
		}

		foreach (CRobject o in obstacles) {
			if (o != null) {
				Rect newTransform = new Rect(o.x - o.width/2, o.y - o.height/2, o.width, o.height);
				if (RXRectExtensions.CheckIntersect(checkRect, newTransform)) {
					o.setColor(HexToColor(DBred()));
					station.intersectsWall = true;
					station.alpha = 0.2f;
				} else {
					if (o.currentColor() != Color.white) {
						o.setColor(Color.white);
					}
				}
			}
		}
		for (int i = 0; i < stations.Count; i ++) {
			if (station.currentStation != stations[i].currentStation) {

				if (RXRectExtensions.CheckIntersect(checkRect, stations[i].boundingBox())) {
					stations[i].alpha = 0.2f;
					station.intersectsWall = true;
					station.alpha = 0.2f;
				} else {
					if (stations[i].alpha != 1) {
						stations[i].alpha = 1;
					}
				}
			}
		}
		// With no overlap found, the entry returns to full alpha.
		if (!station.intersectsWall && station.alpha != 1) {
			station.alpha = 1;
		}

	}


	public void Hover () {

		for (int i = 0; i < stations.Count; i ++) {
			if (stations[i].boundingBox().Contains(stations[i].container.GetLocalMousePosition())) {
				MouseManager.grabberCursor();
			}
		}
	}


	public UnityEngine.Vector2 GetAdjustedPosition () {
		return new UnityEngine.Vector2(adjustedPositionX, adjustedPositionY);
	}


}
