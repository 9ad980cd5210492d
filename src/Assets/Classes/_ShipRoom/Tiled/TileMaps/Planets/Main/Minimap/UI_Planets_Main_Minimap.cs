/*
 * Draws a scrolling window over a planet's obstacle grid, with markers for crewmen, enemies and
 * resources on top. Update does nothing until the ship has landed or while the trade UI is
 * hovered. After a delay, it builds the data grid once from the level's obstacle layer. It then
 * scrolls the window when the mouse sits near the frame's edges, or recentres it on a clicked
 * cell, and finally moves the markers. SetMapPos recolours the fixed tile grid around a data cell.
 * Markers are placed relative to tiles[0,0].dataPos, which SetMapPos writes. In the data grid, 0
 * is empty, 1 is an obstacle and 2 is the ship's area at the drop point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UI_Planets_Main_Minimap : UIBox
{
	MinimapTile[,] tiles;
	public int[,] data;
	int tileWidth = 4;
	int tileHeight = 4;

	List<MinimapTile> players;
	List<MinimapTile> enemies;
	List<MinimapTile> resources;

	UIBox frame;
	int[] mappos;
	float checker = 3;
	float checkerog = 3;

	Vector2 cameraPos;

	public UI_Planets_Main_Minimap() : base() {

		players = new List<MinimapTile>();
		resources = new List<MinimapTile>();
		enemies = new List<MinimapTile>();

		float w = 230;
		if(Futile.screen.halfWidth > 280){
			w = Futile.screen.halfWidth;
		}
		shouldSortByZ = true;
		SetupUIBox(w, 120, false, false, false, false);

		frame = new UIBox();
		frame.SetupUIBox(w, 120, true, false, false, false);
		this.AddChild(frame);
		// sortZ 100 orders the frame above the tiles (5) and the markers (3 to 6).
		frame.sortZ = 100;

		// Leaves a margin of three tiles in total: a width of 230 gives (230 - 12) / 4 = 54
		// columns, and a height of 120 gives 27 rows.
		int xTiles = (int)((width - (tileWidth*3))/tileWidth);
		int yTiles = (int)((height - (tileHeight*3))/tileHeight);

		tiles = new MinimapTile[xTiles, yTiles];

		float startX = -(width/2) + (tileWidth * 2);
		float startY = -(height/2) + (tileHeight*2);

		for(int i = 0; i < xTiles; i++){
			for(int j = 0; j < yTiles; j++){
				MinimapTile t = new MinimapTile (tileWidth, tileHeight);
				t.sortZ = 5;
				t.x = startX + i * tileWidth;
				t.y = startY + j * tileHeight;

				tiles[i,j] = t;
				
				this.AddChild (t);
			}
		}

		// Starts at an impossible cell, so the first SetMapPos call never matches and always
		// redraws.
		mappos = new int[2]{-100,-100};
	}

	public void Update(){
		if (PlanetManager.getInstance ().landed == false) {
			return;
		}
		if (UI_Trade.Hovering ()) {
			return;
		}

		if(boundingBox().Contains(container.GetLocalMousePosition())){
			MouseManager.targetCrossHair();
		}

		if (data == null) {
			HandleSetData ();
		}

		if (data != null) {
			if(frame.boundingBox().Contains(frame.container.GetLocalMousePosition())){
				Vector2 mousepos = frame.container.GetLocalMousePosition();

				// Within 16 px of an edge, the camera moves 600 game units per second. Game units
				// are 16 per data cell.
				if(mousepos.x > frame.width/2 - 16){
					cameraPos.x += Time.deltaTime * 600;
				}else if(mousepos.x < -frame.width/2 + 16){
					cameraPos.x -= Time.deltaTime * 600;
				}
				if(mousepos.y > frame.height/2 - 16){
					cameraPos.y += Time.deltaTime * 600;
				}else if(mousepos.y < -frame.height/2 + 16){
					cameraPos.y -= Time.deltaTime * 600;
				}

				// The camera is clamped so the window stays inside the grid: 200 columns with 54
				// tiles give a limit of 3200 - 432 = 2768.
				if (cameraPos.x > data.GetLength (0) * 16 - tiles.GetLength (0) * 8) {
					cameraPos.x = data.GetLength (0) * 16 - tiles.GetLength (0) * 8;
				} else if (cameraPos.x < 0) {
					cameraPos.x = 0;
				}
				if (cameraPos.y > data.GetLength (1) * 16 - tiles.GetLength (1) * 8) {
					cameraPos.y = data.GetLength (1) * 16 - tiles.GetLength (1) * 8;
				} else if (cameraPos.y < 0) {
					cameraPos.y = 0;
				}

				SetMapPos (getTilePosForGameVect (cameraPos));
			}
		}

		// A click centres the window on the clicked tile's cell and sets the level camera to that
		// cell × 16. The click is consumed, and the return skips the marker refresh for this
		// frame.
		if (Input.GetMouseButtonDown (0)) {
			if (boundingBox().Contains (container.GetLocalMousePosition ())) {
				for (int i = 0; i < tiles.GetLength (0); i++) {
					for (int j = 0; j < tiles.GetLength (1); j++) {
						if (tiles [i, j].boundingBox ().Contains (tiles [i, j].container.GetLocalMousePosition ())) {
							int[] newpos = new int[2]{ tiles[i,j].dataPos [0], tiles[i,j].dataPos [1] };
							SetMapPos (newpos);
							PlanetManager.getLevel ().prevCameraPos.x = newpos [0] * 16;
							PlanetManager.getLevel ().prevCameraPos.y = newpos [1] * 16;
							cameraPos = PlanetManager.getLevel ().prevCameraPos;
							MouseManager.registerLeftUsed ();
							return;
						}
					}
				}
			}
		}



		HandleActorsOnMap ();
	}
	float setDataCounter = 3;
	void HandleSetData(){
		// The grid is built only after this counter, scaled by modspeed, runs out; until then data
		// stays null and SetMapPos does nothing.
		if (setDataCounter > 0) {
			setDataCounter -= SettingsManager.modspeed * Time.deltaTime;
			return;
		}
		TMXLayer obstacles = PlanetManager.getLevel ().area.obstacles;

		//generate data map for obstacles

		cameraPos = PlanetManager.getLevel ().area.dropPoint;
		int[] dropPointPos = PlanetManager.getLevel ().area.getGridPositionForVector (cameraPos);
		// The drop point's column is capped so the window fits: 200 columns with 54 tiles cap it
		// at 172. Its row is then shifted down by half the ship's height in cells.
		if (dropPointPos [0] >= obstacles.tempTiles.GetLength(0) - tiles.GetLength(0)/2) {
			dropPointPos [0] = obstacles.tempTiles.GetLength (0) - tiles.GetLength (0) / 2 - 1;
		}
	
		// The ship's size in grid cells, at 16 game units per cell.
		float w = (PlanetManager.getship().width/16);
		float h = (PlanetManager.getship().height/16);
		dropPointPos [1] -= (int)(h / 2f);

		data = new int[obstacles.tempTiles.GetLength (0), obstacles.tempTiles.GetLength (1)];
		int dindex = 0;
		for (int x = 0; x < data.GetLength (0); x++) {
			// y runs from top to bottom while dindex counts up, so the obstacle layer is flipped
			// vertically: with 100 rows, y = 99 lands in row 0. The ship-area test uses the
			// unflipped y.
			for(int y = data.GetLength(1)-1; y>= 0; y--){
				if (obstacles.tempTiles [x, y] != null) {
					data [x, dindex] = 1;
				} else if(x > dropPointPos[0] - (w/2) && x < dropPointPos[0] + (w/2)
					&&  y > dropPointPos[1] - (h/2) && y < dropPointPos[1] + (h/2)){
					data [x, dindex] = 2;
				}
					
				dindex++;
			}
			dindex = 0;
		}

		// Shows obstacles in the window's bottom-left corner before the first SetMapPos call.
		for (int x = 0; x < data.GetLength (0); x++) {
			for (int y = 0; y < data.GetLength (1); y++) {
				if (x < tiles.GetLength (0) && y < tiles.GetLength (1) && data [x, y] == 1) {
					tiles [x, y].alpha = 1;
				}
			}
		}

		// Only the first call redraws, because later calls pass the same cell and match mappos.
		for(int i = 0; i < 120; i++){
			SetMapPos (getTilePosForGameVect (PlanetManager.getLevel ().area.dropPoint));
		}
	}

	public void HandleActorsOnMap(){
		// Every checker period (3 s), this adds a 4×4 marker for each crewman on the current map,
		// each enemy and each resource not already tracked. Tracking is checked by a reference
		// search. On the other frames, it moves the existing markers.
		if (checker < 0) {
			checker = checkerog;
			//new crewmen
			for (int i = 0; i < CrewmenManager.getAllCrewmen ().Count; i++) {
				Crewmen c = CrewmenManager.getCrewmanByIndex (i);
				if(c.container == PlanetManager.getLevel().area.map){
					bool shouldAdd = true;
					for (int j = 0; j < players.Count; j++) {
						if (players [j].crewman == c) {
							shouldAdd = false;
						}
					}
					if (shouldAdd) {
						MinimapTile t = new MinimapTile (4, 4);
						t.hoverInfo = c.firstName + " " + c.lastName;
						t.setColor (HexToColor (DBcyan ()));
						t.crewman = c;
						t.sortZ = 6;
						this.AddChild (t);
						players.Add (t);
						t.alpha = 1;
					}
				}
			}
			for (int i = 0; i < PlanetEnemyManager.GetAllEnemies ().Count; i++) {
				CRactor ene = PlanetEnemyManager.GetAllEnemies () [i];
				
				bool shouldAdd = true;
				for (int j = 0; j < enemies.Count; j++) {
					if (enemies [j].actor == ene) {
						shouldAdd = false;
					}
				}
				if (shouldAdd) {
					MinimapTile t = new MinimapTile (4, 4);
					t.hoverInfo = "Hostile";
					t.setColor (HexToColor (DBred ()));
					t.actor = ene;
					t.sortZ = 5;
					this.AddChild (t);
					enemies.Add (t);
					t.alpha = 1;
				}
			}
			if (PlanetManager.getLevel ().area.resources != null) {
				for (int i = 0; i < PlanetManager.getLevel ().area.resources.Count; i++) {
					ResourceNode r = PlanetManager.getLevel ().area.resources [i];
					string rname = r.name;

					bool shouldAdd = true;
					for (int j = 0; j < resources.Count; j++) {
						if (resources [j].node == r) {
							shouldAdd = false;
						}
					}
					if (shouldAdd) {
						MinimapTile t = new MinimapTile (4, 4);
						t.hoverInfo = rname;
						t.setColor (HexToColor (DBlime ()));
						t.node = r;
						t.sortZ = 3;
						this.AddChild (t);
						resources.Add (t);
						t.alpha = 1;
					}
				}
			}
		} else {
			checker-= Time.deltaTime;

			float startX = -(width/2) + (tileWidth * 2);
			float startY = -(height/2) + (tileHeight*2);

			// A marker whose object has left the map is detached and removed, which ends that
			// list's pass, so at most one is removed per list each frame.
			for (int i = 0; i < players.Count; i++) {
				if(players[i].crewman.container != PlanetManager.getLevel().area.map){
					players [i].RemoveAllChildren ();
					players [i].RemoveFromContainer ();
					players.RemoveAt (i);
					break;
				}

				// A game position becomes a data cell, offset from the window's origin cell and
				// scaled by 4 px. For example, (800, 320) gives cell (50, 20); with origin (30,
				// 10) that is (20, 10), so the marker goes to startX + 80, startY + 40.
				int[] tilepos = getTilePosForGameVect (players [i].crewman.GetPosition());
				tilepos [0] -= tiles [0, 0].dataPos [0];
				tilepos [1] -= tiles [0, 0].dataPos [1];
				players [i].x = startX + (tilepos [0] * tileWidth);
				players [i].y = startY + (tilepos [1] * tileHeight);
				Vector2 lp = players [i].GetPosition ();

				// Markers outside the panel are hidden by setting alpha to 0.
				if (lp.x > width / 2 || lp.x < -width / 2 || lp.y > height/2 || lp.y < -height/2) {
					players [i].alpha = 0;
				}else{
					// Only one icon shows, in order of priority: attacking, then carrying items,
					// then harvesting.
					if (players [i].crewman.isAttacking) {
						players [i].Attacking ();
					} else if (players [i].crewman.items.Count > 0) {
						players [i].Iteming ();
					} else if (players [i].crewman.goAndHarvest) {
						players [i].Harvesting ();
					}
					players [i].Animate ();
					players [i].alpha = 1;

					HoverInfoManager.checkIfHovering (players [i], 11);
				}


			}
			for (int i = 0; i < enemies.Count; i++) {
				if(enemies[i].actor.container != PlanetManager.getLevel().area.map){
					enemies [i].RemoveAllChildren ();
					enemies [i].RemoveFromContainer ();
					enemies.RemoveAt (i);
					break;
				}

				int[] tilepos = getTilePosForGameVect (enemies [i].actor.GetPosition ());
				tilepos [0] -= tiles [0, 0].dataPos [0];
				tilepos [1] -= tiles [0, 0].dataPos [1];
				enemies [i].x = startX + (tilepos [0] * tileWidth);
				enemies [i].y = startY + (tilepos [1] * tileHeight);
				Vector2 lp = enemies [i].GetPosition ();

				if (lp.x > width / 2 || lp.x < -width / 2 || lp.y > height/2 || lp.y < -height/2) {
					enemies [i].alpha = 0;
				}else{
					enemies [i].alpha = 1;
					enemies [i].Animate ();

					HoverInfoManager.checkIfHovering (enemies [i], 11);
				}
				// hideInMap sets isVisible separately from the alpha set above.
				if (enemies [i].actor.hideInMap) {
					enemies [i].isVisible = false;
				} else {
					enemies [i].isVisible = true;
				}
			}
			for (int i = 0; i < resources.Count; i++) {
				if(resources[i].node.container != PlanetManager.getLevel().area.map){
					resources [i].RemoveAllChildren ();
					resources [i].RemoveFromContainer ();
					resources.RemoveAt (i);
					return;
				}

				int[] tilepos = getTilePosForGameVect (resources [i].node.GetPosition ());
				tilepos [0] -= tiles [0, 0].dataPos [0];
				tilepos [1] -= tiles [0, 0].dataPos [1];
				resources [i].x = startX + (tilepos [0] * tileWidth);
				resources [i].y = startY + (tilepos [1] * tileHeight);
				Vector2 lp = resources [i].GetPosition ();

				if (lp.x > width / 2 || lp.x < -width / 2 || lp.y > height/2 || lp.y < -height/2) {
					resources [i].alpha = 0;
				}else{
					resources [i].alpha = 1;
					resources [i].Animate ();

					HoverInfoManager.checkIfHovering (resources [i], 11);
				}
				if (resources [i].node.hideInMap) {
					resources [i].isVisible = false;
				} else {
					resources [i].isVisible = true;
				}
			}
		}
	}

	public void SetMapPos(int[] pos){
		if (data == null) {
			return;
		}
		if (pos == null) {
			return;
		}
		// The same cell twice does nothing, which avoids repainting every tile.
		if (pos [0] == mappos [0] && pos [1] == mappos [1]) {
			return;
		}

		mappos = pos;

		// Centres the window on pos, clamped at 0 and, on x only, at the grid's width less half
		// the tile count, less 1. For example, pos (10, 40) with 54×27 tiles gives xPos 0 and yPos
		// 27.
		int xPos = pos [0] - tiles.GetLength (0) / 2;
		int yPos = pos [1] - tiles.GetLength (1) / 2;

		if (xPos < 0) {
			xPos = 0;
		}
		if (yPos < 0) {
			yPos = 0;
		}

		if (xPos > data.GetLength (0) - tiles.GetLength (0) / 2 - 1) {
			xPos = data.GetLength (0) - tiles.GetLength (0) / 2 - 1;
		}

		int xx = xPos;
		int yy = yPos;
		for (int x = 0; x < tiles.GetLength (0); x++) {
			for (int y = 0; y < tiles.GetLength (1); y++) {
				tiles [x, y].alpha = 0;
				// Tiles that fall past the grid stay at alpha 0 and keep their previous dataPos.
				if (xx >= 0 && yy >= 0 && xx < data.GetLength (0) && yy < data.GetLength (1)) {
					tiles [x, y].dataPos [0] = xx;
					tiles [x, y].dataPos [1] = yy;
					if (data [xx, yy] > 0) {
						if (data [xx, yy] == 1) {
							tiles [x, y].setColor (HexToColor (DBblue ()));
						} else if(data [xx, yy] == 2){
							tiles [x, y].setColor (HexToColor (DByellow ()));
						}
						tiles [x, y].alpha = 1;
					}
				}
				yy++;
			}
			xx++;
			yy = yPos;
		}
	}

	/// <summary>
	/// Treats v as minimap pixels, 4 per cell, and clamps the result to the data grid. Needs data
	/// to be set.
	/// </summary>
	public int[] getTilePosForMapVect(Vector2 v){
		int x = (int)(v.x / tileWidth);
		int y = (int)(v.y / tileHeight);

		if (x >= data.GetLength (0)) {
			x = data.GetLength (0) - 1;
		} else if (x < 0) {
			x = 0;
		}

		if (y >= data.GetLength (1)) {
			y = data.GetLength (1) - 1;
		} else if (y < 0) {
			y = 0;
		}

		int[] pos = new int[2]{ x, y };

		return pos;
	}

	/// <summary>
	/// Treats v as game units, 16 per cell, and clamps the result into the data grid: (-5, 9999) on
	/// a grid with 100 rows gives (0, 99).
	/// </summary>
	public int[] getTilePosForGameVect(Vector2 v){
		int tileWidth = 16;
		int tileHeight = 16;
		int x = (int)(v.x / tileWidth);
		int y = (int)(v.y / tileHeight);

		if (x >= data.GetLength (0)) {
			x = data.GetLength (0) - 1;
		} else if (x < 0) {
			x = 0;
		}

		if (y >= data.GetLength (1)) {
			y = data.GetLength (1) - 1;
		} else if (y < 0) {
			y = 0;
		}

		return new int[2]{ x, y } ;
	}
}
