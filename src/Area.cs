/*
 * Runs one playable level built from a TMX map: it loads the map layers, turns the map's typed
 * objects into enemies, doors, ladders, platforms, NPCs, exits and pickups, and then updates them
 * and resolves their collisions against the tile grid. initilizeArea loads the map from the paths
 * that getDataForLater stored and calls generateGameObjects, then builds the items and resources
 * queued in itemsToGenerate and resourceToGenerate. The per-call methods (areaUpdate,
 * checkPlayerAgainstSpecial, updateAllEnemies, checkHazards and the camera methods) all share the
 * obstacles.tempTiles grid, indexed through getActorGridposition. Pickups and enemies are removed
 * through garbage lists only after each loop ends. cleanUpAndClear detaches the level, but the
 * NPC, dropped item and resource lists survive so that a later initilizeArea can re-add them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Derives from FContainer, so the map and the background sprite are display children of the area,
/// and RemoveAllChildren in cleanUpAndClear detaches the whole level at once.
/// </summary>
public class Area : FContainer
{
		
		/// <summary>
		/// Set by getAndUseADroppedItem when a picked-up item's name matches
		/// PlanetPhase.objectiveToFind. While it is true, generateGameObjects creates enemies but
		/// never places them.
		/// </summary>
		public bool completed;
		
		/// <summary>
		/// Static, so one value is shared by every Area. updateNPC sets it while any NPC has user
		/// "hire" and clears it on a call where none does.
		/// </summary>
		public static bool blockDropPod;
	
		/// <summary>
		/// initilizeArea replaces this with a freshly loaded map unless the current map has
		/// isRandom set. All grid math below depends on map.mapHeight.
		/// </summary>
		public TMXMap map;
		
		/// <summary>
		/// Collision layer. Its tempTiles array is indexed [column, row], and a null cell means
		/// open space. Every collision method here reads it, so it must be set before any update
		/// runs.
		/// </summary>
		public TMXLayer obstacles;
		
		/// <summary>
		/// Layer named "hidden". Its tiles are made invisible on load, and it is read only by
		/// checkAndResolveHIDDENMapCollision for enemies with avoidsLedges.
		/// </summary>
		public TMXLayer hiddenWalls;
		
		public TMXLayer backgroundTiles;
		
		/// <summary>
		/// Set only by initilizeArea, not by setupArea. While it is null, checkHazards does
		/// nothing.
		/// </summary>
		public TMXLayer hazards;
		
		public ParallaxManager parallaxLayers;		
	
		public int Xorder;
		
		public int Yorder;
		
		Vector2 cameraPos;
	
		/// <summary>
		/// Smoothed camera point that the map follows. getCurrentCameraPos treats Vector2.zero as
		/// "not yet seeded" and resets it to the player's position in that case.
		/// </summary>
		Vector2 prevCameraPos;
	
		Vector2 cameraPosCurrent;
	
		/// <summary>
		/// Returns the scroll flag that was stored by getDataForLater or forced on by setscrolls.
		/// </summary>
		public bool ItScrolls (){
		
				return scrolls;
		}
		
		public bool bgScrolls (){
		
				return scrollsBG;
		
		}
	
		/// <summary>
		/// Becomes true at the end of the first generateGameObjects call. Later calls then skip the
		/// "dropItem" and "resource" objects, so these are rolled and queued only once per area.
		/// </summary>
		public bool gotResources;
	
		/// <summary>
		/// Stays null until initilizeArea creates it. updateItems checks for null before handling
		/// resources, and the list is not cleared by cleanUpAndClear, so its nodes are re-added on
		/// the next load.
		/// </summary>
		private List<ResourceNode> resources;
		
		List<ShipDoor> doors;
		
		List<NPC> npcs;
		
		/// <summary>
		/// True only until the first generateGameObjects call. After that, the NPCs live on in npcs
		/// and initilizeArea re-attaches them to the new map.
		/// </summary>
		public bool okToGenerateNPCS = true;
		
		/// <summary>
		/// Set when the map has any "podSpot" object. dockSpot and dropSpot then hold the flipped
		/// positions of the "entrance" and "exit" spots.
		/// </summary>
		public bool docks;		
	
		public Vector2 dockSpot;
		
		public Vector2 dropSpot;
		
		public bool isBossRoom;
		
		/// <summary>
		/// Item names handed to MasterItemGenerator by rollForAnItem. An empty list means no random
		/// item drop ever happens.
		/// </summary>
		public List<string> dropList = new List<string>();
		
		public void setscrolls(){
		
				scrolls = true;
		
		}
	
		public void removeSpecialTile(specialTile tile)
		{
				specialTiles.Remove(tile);
		}

		public FSprite bg;
	
		/// <summary>
		/// Seeded from initilizeArea's argument and set by updateNPC when an NPC is hired. Once it
		/// is true, NPC objects whose property2 is "hire" are no longer spawned.
		/// </summary>
		public bool didHire;
	
		string filepath;
	
		string filename;
	
		string background;
	
		public SpecialFX fx;
	
		public List<Enemy> enemies;
	
		/// <summary>
		/// Pending pickups keyed by their world position (already flipped to y-up), with the item
		/// string as the value. The first entry at a position wins. initilizeArea builds these as
		/// live items and getAndUseADroppedItem removes used ammo and health packs.
		/// </summary>
		Dictionary<Vector2,string> itemsToGenerate;
	
		/// <summary>
		/// Pending resource nodes keyed by the raw TMX spot (y-down), which initilizeArea flips
		/// when it builds them. Created lazily, cleared once built, and entries of looted nodes are
		/// removed by handleResourceUpdates.
		/// </summary>
		Dictionary<Vector2,string> resourceToGenerate;
	
		/// <summary>
		/// Ladders, platforms, crumbling tiles and interactables. Both updateSpecialTiles and
		/// checkPlayerAgainstSpecial iterate it, and both remove entries immediately and then
		/// return.
		/// </summary>
		List<specialTile> specialTiles;
	
		public bool levelOver;
	
		/// <summary>
		/// Running total of coin values, each parsed from the picked-up coin's getItemToGenerate
		/// string.
		/// </summary>
		public int DYCollected;
	
		/// <summary>
		/// Creates every list the update methods use unconditionally. resources,
		/// resourceToGenerate, npcs and removedObstacles are instead created lazily and checked for
		/// null where they are used.
		/// </summary>
		public Area ()
		{
				doors = new List<ShipDoor> ();
		
				exits = new List<exit> ();
		
				enters = new List<enter> ();
		
				specialTiles = new List<specialTile> ();
		
				coinGarbage = new List<Coin> ();
		
				itemGarbage = new List<DroppableItem> ();
		
				coins = new List<Coin> ();
		
				droppedItems = new List<DroppableItem> ();
		
				parallaxLayers = new ParallaxManager ();
		
				itemsToGenerate = new Dictionary<Vector2, string> ();
		
				enemies = new List<Enemy> ();
		}

		/// <summary>
		/// Duplicate positions are ignored, so the first resource queued at a spot is kept.
		/// Example: queuing "ore" and then "gem" at the same key leaves "ore".
		/// </summary>
		public void addResourceToGenerate (Vector2 position, string str)
		{
				if (resourceToGenerate == null) {
						resourceToGenerate = new Dictionary<Vector2, string> ();
				}
				if (!resourceToGenerate.ContainsKey (position)) {
						resourceToGenerate.Add (position, str);
				}
		}

		public void addItemToGenerate (Vector2 position, string str)
		{
				if (!itemsToGenerate.ContainsKey (position)) {
						itemsToGenerate.Add (position, str);
				}
		}
	
		/// <summary>
		/// Requires map to be non-null. Doors and coins are detached and their lists emptied.
		/// Resource nodes are only detached, so the resources list (and likewise npcs and
		/// droppedItems) keeps its entries for initilizeArea to re-add.
		/// </summary>
		public void cleanUpAndClear ()
		{

				if (doors != null && doors.Count > 0) {
						foreach (ShipDoor s in doors) {
								s.RemoveAllChildren ();
								s.RemoveFromContainer ();
						}
						doors.Clear ();
				}

				foreach (Coin c in coins) {
						c.RemoveAllChildren ();
						c.RemoveFromContainer ();
				}
				coins.Clear ();
		
				if (resources != null) {
						foreach (ResourceNode r in resources) {
								r.RemoveFromContainer ();
						}
				}

				// The map is cleaned before the area's own children are removed, so the map is
				// still attached while it clears itself.
				map.clearAndCleanup ();
				RemoveAllChildren ();
				enemies.Clear ();
				specialTiles.Clear ();

		}
	
		bool scrolls;
	
		bool scrollsBG;
	
		/// <summary>
		/// Only records the load parameters. Nothing is loaded until initilizeArea reads filepath,
		/// filename and background.
		/// </summary>
		public void getDataForLater (string levelFilePath, string levelFileName, string backgroundz, bool scrollz, bool bgscrollz)
		{
				scrolls = scrollz;
		
				scrollsBG = bgscrollz;
		
				filepath = levelFilePath;
		
				filename = levelFileName;
		
				background = backgroundz;
		}
	
		List<exit> exits;
		List<enter> enters;
	
		/// <summary>
		/// Runs the area's own per-call updates in a fixed order: coins, items and resources, NPCs,
		/// parallax (only when the background scrolls), then special tiles. Enemies, doors and
		/// hazards are handled by separate public methods.
		/// </summary>
		public void areaUpdate (crewPlayer player)
		{

				// initilizeArea sets alpha to 0, and each call adds 0.1, so the level fades in
				// over about ten calls.
				if (alpha < 1) {		
						alpha += 0.1f;
				}

				updateCoins (player);
				updateItems (player);
				updateNPC (player);
				if (scrollsBG) {
						parallaxLayers.updateAll (player.GetPosition (), map);
				}
				updateSpecialTiles (player);  
	
		}
	
		public bool finishedObjective = false;
	
		/// <summary>
		/// Random.Range(0, 100) returns an int from 0 to 99, so the "&gt;50" test passes for 51–99,
		/// which is a 49% chance. The integer overload excludes its upper bound, so itemindex falls
		/// in 0..Count-1, and the Count &gt; 0 test stops indexing into an empty list.
		/// </summary>
		public void rollForAnItem (Vector2 v)
		{
		
				if (UnityEngine.Random.Range (0, 100) > 50) {
						int itemindex = UnityEngine.Random.Range (0, dropList.Count);
						if (itemindex <= dropList.Count && dropList.Count > 0) {
								DroppableItem item = MasterItemGenerator.generateDropItemByString (dropList [itemindex]);
								map.AddChild (item);
								item.x = v.x;
								// The item starts 5 units above the given point. Setting
								// desiredPosition as well keeps the first SetAtDesiredPosition
								// call from moving it back.
								item.y = v.y + 5f;
								item.desiredPosition.x = v.x;
								item.desiredPosition.y = v.y + 5f;
								item.sortZ = 3;
								droppedItems.Add (item);
						}
				}		
		
		}
	
		/// <summary>
		/// Random.Range(0, 3) adds 0, 1 or 2, so an enemy with amount 3 spills 3 to 5 coins. One
		/// item roll follows, whatever the coin count.
		/// </summary>
		public void generateCoinsAtPos (Vector2 v, int amount)
		{
		
				int interation = UnityEngine.Random.Range (0, 3);
				interation += amount;
		
				for (int i = 0; i<interation; i++) {
						Coin dropItem = new Coin ();
						coins.Add (dropItem);
						dropItem.y = v.y;
						dropItem.x = v.x;
						dropItem.desiredPosition.x = v.x;
						dropItem.desiredPosition.y = v.y;
						map.AddChild (dropItem);
						dropItem.sortZ = 3;
				}
		
				rollForAnItem (v);
		
		}

		/// <summary>
		/// Only coins within one screen width of the player on either side are simulated. Pickups
		/// are collected into coinGarbage and removed after the loop so that the indices stay valid
		/// while iterating.
		/// </summary>
		private void updateCoins (crewPlayer player)
		{		
		
				for (int i = 0; i<coins.Count; i++) {
			
						if (coins [i].x > player.x - Futile.screen.width && coins [i].x < player.x + Futile.screen.width) {
				
								if (!coins [i].finishedExplode ()) {
										coins [i].explode ();
								}
								coins [i].Gravity ();
								coins [i].animate ();
				
								// The grid row grows downward (see getActorGridposition), so row -
								// 2 is the cell two rows above the coin's probe cell. Indices must
								// be at least 1 and inside the array before tempTiles is read.
								int[] actorpos = getActorGridposition (coins [i]);
								int[] ceilingTile = new int[2];
								ceilingTile [0] = actorpos [0];
								ceilingTile [1] = actorpos [1] - 2;
								if (ceilingTile [0] > 0 && ceilingTile [1] > 0 && ceilingTile [0] < obstacles.tempTiles.GetLength (0) && ceilingTile [1] < obstacles.tempTiles.GetLength (1) && obstacles.tempTiles [ceilingTile [0], ceilingTile [1]] != null) {
										TMXTile theTile = obstacles.tempTiles [ceilingTile [0], ceilingTile [1]];
										if (theTile.y > coins [i].y) {
												// When the tile is above the coin by more than their
												// combined half heights plus 1, the coin's upward
												// motion is stopped and its desired y is set so its
												// top sits just under the tile.
												if (theTile.y > coins [i].y + theTile.height / 2f + coins [i].height / 2f + 1f) {
														coins [i].setYvecTo (0);
														coins [i].yspeed = 0;
														coins [i].desiredPosition.y = theTile.y - theTile.height / 2 - coins [i].height / 2;
												}
										}				 
								}
				
								// The coin is resolved against the tile grid before its explosion
								// velocity is cancelled, so AIencounteredwall and onGround reflect
								// this call's collision.
								checkAndResolveMapCollision (coins [i]);
				
				
								if (!coins [i].finishedExplode () && coins [i].AIencounteredwall) {
										coins [i].setXvecTo (0);
								}
								if (!coins [i].finishedExplode () && coins [i].onGround) {
										coins [i].setYvecTo (0);
								}
				
								coins [i].SetAtDesiredPosition ();
				//see if item was picked up
				
								if (RXRectExtensions.CheckIntersect (coins [i].boundingBox (), player.boundingBox ())) {
										CRSoundManager.playSoundEffect ("gotcoin");
										// int.Parse throws a FormatException if the coin's item
										// string is not a whole number, so coin strings must be
										// numeric.
										DYCollected += int.Parse (coins [i].getItemToGenerate ());
										coinGarbage.Add (coins [i]);
								}
				
				
						}
		
				}
		
				//clean up pickups
				if (coinGarbage.Count > 0) {
						for (int i = 0; i<coinGarbage.Count; i++) {
								coins.Remove (coinGarbage [i]);
								coinGarbage [i].RemoveAllChildren ();
								coinGarbage [i].RemoveFromContainer ();
						}
						coinGarbage.Clear ();
				}
		
		}
  
		/// <summary>
		/// Only resources closer to the player than one screen width are handled. Standing over a
		/// node and releasing E starts looting, and updateMeter then advances by player.lootSpeed
		/// on each call until the node sets pleaseTakeItem. Leaving the node, or the player's inUse
		/// being cleared, cancels looting and hides the meter.
		/// </summary>
		private void handleResourceUpdates (crewPlayer player)
		{
				for (int i = 0; i<resources.Count; i++) {
						if (Vector2.Distance (player.GetPosition (), resources [i].GetPosition ()) < Futile.screen.width) {
				
								Vector2 rpos = new Vector2 (resources [i].x, resources [i].y);

								resources [i].checkForHOverHIghlight ();
								// Hovering the cursor over the node updates the cursor, and
								// releasing the right mouse button shows the node's detail text.
								if (resources [i].boundingBox ().Contains (map.GetLocalMousePosition ())) {
										resources [i].checkForCursorUpdate (true);
										if (Input.GetMouseButtonUp (1)) {
												TextAlertManager.newHUDdetailstring (resources [i].detailString);
										}
								}

								resources [i].update ();
								// Uses the node's centre point (rpos) rather than its box, so the
								// player must overlap the middle of the node to be offered it.
								if (player.boundingBox ().Contains (rpos)) {
										//display hud prompt
										if (!resources [i].isSelected) {
												resources [i].displaySelectorSprite ();
										}
										if (Input.GetKeyUp (KeyCode.E)) {
												resources [i].inUse = true;
												player.inUse = true;
												player.stopAll ();
										}
				
								} else {
										if (resources [i].isSelected) {
												resources [i].hideSelectorSprite ();
										}
								}
				
								bool destroyed = false;				
								if (resources [i].pleaseTakeItem) {
										destroyed = true;
										player.inUse = false;
										// Random.Range(0, 100) gives 0–99, and pick <= 75 succeeds
										// for 76 of those values, so looting yields an item 76% of
										// the time. Otherwise it reports that nothing was found,
										// but the node is still consumed.
										int pick = UnityEngine.Random.Range (0, 100); 
										if (pick <= 75) {
												resources [i].getInventoryItem ();
												TextAlertManager.newHUDdetailstring ("Picked up " + resources [i].name);
												UI_MinorUpdates.NewUpdate ("Picked up " + resources [i].name);
								
										} else {
												TextAlertManager.newHUDdetailstring ("Found nothing");
												UI_MinorUpdates.NewUpdate ("Found Nothing");
										}
								}
								if (destroyed) {
										if (!resources [i].pleaseTakeItem) {
												break;
										}
										// Removing the oPos key from resourceToGenerate stops the
										// node from being queued again. The break means at most
										// one node is removed per call and no index past the
										// removed one is read.
										resourceToGenerate.Remove (resources [i].oPos);
										resources [i].RemoveFromContainer ();
										resources.RemoveAt (i);
										break;
								} else {
										if (resources [i].inUse) {
												if (player.inUse) {
										
														if (player.boundingBox ().Contains (rpos)) {
																resources [i].updateMeter (player.lootSpeed); 
														} else {
																resources [i].inUse = false;
																resources [i].hideMeter ();
														}
										
												} else {
														resources [i].inUse = false;
														resources [i].hideMeter ();
												}
								
										}
								}
						}
				}
		}

		/// <summary>
		/// Same scheme as updateCoins, but the ceiling probe is one row above and the item is
		/// always moved to just under that tile. Pickups are gathered into itemGarbage and removed
		/// after the loop.
		/// </summary>
		private void handleDropedItemsUpdate (crewPlayer player)
		{
				for (int i = 0; i<droppedItems.Count; i++) {
			
						if (droppedItems [i].x > player.x - Futile.screen.width && droppedItems [i].x < player.x + Futile.screen.width) {
				
								if (!droppedItems [i].finishedExplode ()) {
										droppedItems [i].explode ();
								}
								droppedItems [i].Gravity ();
				
								int[] actorpos = getActorGridposition (droppedItems [i]);
								int[] ceilingTile = new int[2];
								ceilingTile [0] = actorpos [0];
								ceilingTile [1] = actorpos [1] - 1;
								if (ceilingTile [0] > 0 && ceilingTile [1] > 0 && ceilingTile [0] < obstacles.tempTiles.GetLength (0) && ceilingTile [1] < obstacles.tempTiles.GetLength (1) && obstacles.tempTiles [ceilingTile [0], ceilingTile [1]] != null) {
										TMXTile theTile = obstacles.tempTiles [ceilingTile [0], ceilingTile [1]];
										if (theTile.y > droppedItems [i].y) {
												droppedItems [i].setYvecTo (0);
												droppedItems [i].desiredPosition.y = theTile.y - theTile.height / 2 - droppedItems [i].height / 2 - 1;
										}				 
								}
				
								checkAndResolveMapCollision (droppedItems [i]);
				
								if (!droppedItems [i].finishedExplode () && droppedItems [i].AIencounteredwall) {
										droppedItems [i].setXvecTo (0);
								}
								if (!droppedItems [i].finishedExplode () && droppedItems [i].onGround) {
										droppedItems [i].setYvecTo (0);
								}

								droppedItems [i].SetAtDesiredPosition ();
				
				
								//see if item was picked up
				
								if (RXRectExtensions.CheckIntersect (droppedItems [i].boundingBox (), player.boundingBox ())) {
										// Items flagged adjustPLanetLevel raise the planet zone
										// level identified by their id and level. Every other item
										// goes through getAndUseADroppedItem. Either way, the item
										// is removed once touched.
										if (droppedItems [i].adjustPLanetLevel) {
												CRSoundManager.playSoundEffect ("gotitem");
												TextAlertManager.newHUDdetailstring (droppedItems [i].detailString);
												itemGarbage.Add (droppedItems [i]);
												StatsAndModiferManager.adjustPlanetZoneLevel (droppedItems [i].id, droppedItems [i].level);
						
										} else {
												TextAlertManager.newHUDdetailstring ("Item added to inventory");
												UI_MinorUpdates.NewUpdate (player.firstName + " " + player.lastName + " added " + droppedItems [i].name + " to the inventory");
												CRSoundManager.playSoundEffect ("gotitem");
												getAndUseADroppedItem (droppedItems [i], player);
												itemGarbage.Add (droppedItems [i]);
										}
						
								}
				
						}
				}
			
			
				//clean up pickups
				if (itemGarbage.Count > 0) {
						for (int ctr = 0; ctr<itemGarbage.Count; ctr++) {
								droppedItems.Remove (itemGarbage [ctr]);
								itemGarbage [ctr].RemoveAllChildren ();
								itemGarbage [ctr].RemoveFromContainer ();
						}
						itemGarbage.Clear ();
				}
				
		}

		List<Coin> coins;

		List<DroppableItem> droppedItems;
	
		List<Coin> coinGarbage;
	
		List<DroppableItem> itemGarbage;

		List<string> removedObstacles;
	
		private void updateItems (crewPlayer player)
		{
				if (resources != null) {
						handleResourceUpdates (player);
				}
				// Also runs when droppedItems is empty but itemGarbage still holds entries, so
				// that pending removals are flushed.
				if (droppedItems.Count > 0 || itemGarbage.Count > 0) {
						handleDropedItemsUpdate (player);
				
				}
			
		}

		/// <summary>
		/// Applies a touched item's effect. Ammo always refills the gun, but the message appears
		/// only if the gun was not already full. A health pack restores health to 3 only when
		/// health is below 3, and otherwise has no effect even though the caller still discards it.
		/// Keys go to the keyring by id. The starmap and objective checks run whatever the item
		/// type.
		/// </summary>
		public void getAndUseADroppedItem (DroppableItem item, crewPlayer player)
		{
				if (item.getItemToGenerate () == "ammo" || item.getItemToGenerate () == "healthpack") {
						if (itemsToGenerate != null) {
								// Removes the queued entry that created this item, so a used ammo
								// or health pack is not rebuilt on the next initilizeArea. The
								// break is needed because removing from a Dictionary during
								// foreach would make the next MoveNext throw.
								foreach (var pair in itemsToGenerate) {
										if (pair.Key == item.oPos && pair.Value == item.str) {
												itemsToGenerate.Remove (pair.Key);
												break;
										}
								}
						}
						if (item.getItemToGenerate () == "ammo") {
								if (player.getGun ().currentAmmo < player.getGun ().maxAmmo) {
										TextAlertManager.newHUDdetailstring ("Gun Reloaded");
										UI_MinorUpdates.NewUpdate (player.firstName + " " + player.lastName + " reloaded weapon.");
								}
								player.getGun ().currentAmmo = player.getGun ().maxAmmo;
			
						} else {
								if (player.getHealth () < 3) {
										if (item.getItemToGenerate () == "healthpack") {
												TextAlertManager.newHUDdetailstring ("Used Health pack");
												UI_MinorUpdates.NewUpdate (player.firstName + " " + player.lastName + " used a health pack.");
												player.setHealth (3);
												FXObject healing = new FXObject ();
												healing.callHealEffect ();
												player.AddChild (healing);
												SpecialFX.runSpecialEffect (healing);
										}
								}
						}
				} else if (item.isKey) {
						TextAlertManager.newHUDdetailstring (item.detailString);
						StatsAndModiferManager.addKeyToKeyring (item.id);
				}
				if (item.isStarmap) {
						StatsAndModiferManager.updateMapLevel (item.level);
				}
			
				if (item.name == PlanetPhase.objectiveToFind) {
						completed = true;
				}
		}
		

	
		public List<exit> getExits ()
		{
				return exits;
		}
	
		/// <summary>
		/// Turns each TMX object into game state according to its type string. TMX positions grow
		/// downward, so y is flipped with (spot.y * -1) + mapHeight. For example, with mapHeight
		/// 320, a spot at y 64 becomes 256. The flags set at the end limit the NPC, dropItem and
		/// resource branches to the first call.
		/// </summary>
		public void generateGameObjects ()
		{	
				if (removedObstacles == null) {
						removedObstacles = new List<string> ();
				}
		
				if (map.objects != null && map.objects.Count > 0) {
			
						foreach (TMXobject t in map.objects) {
				
								if (t.type == "enemy") {
					
										Enemy enemy = EnemyCreator.createEnemyByString (t.name);
										if (!completed) {
												float xspawn = t.spot.x;
												float yspawn = (t.spot.y * -1) + map.mapHeight;
												enemy.setEnemyAtExactSpot (new Vector2 (xspawn, yspawn));
												enemies.Add (enemy);
												map.AddChild (enemy);
												enemy.sortZ = 4;
												enemy.setupOutline ();
												enemy.setOutlineColor (Color.red);
												// property1 of the form "forsure a b" makes the
												// enemy always drop the items "a" and "b". Any other
												// first word is ignored.
												if (t.property1 != null) {
														string[] split = t.property1.Split (' ');
														if (split [0] == "forsure") {
																foreach (string s in split) {
																		if (s != "forsure") {
																				enemy.addItemToDefinitelyDrop (s);
																		}
																}
														}
												}
										}
					
								} else if (t.type == "ladder") {
					
										// The spot is snapped to the tile grid first and then
										// flipped. SnapFContainerToTile then moves the ladder onto
										// whichever background tile contains it.
										t.spot = getGridVectByVector (t.spot);
					
										ladder ourLudder = new ladder ();
					
										ourLudder.x = t.spot.x;
					
										ourLudder.y = (t.spot.y * -1) + map.mapHeight;
					
										ourLudder.sortZ = 4;
					
										map.AddChild (ourLudder);
					
										specialTiles.Add ((specialTile)ourLudder);
					
										SnapFContainerToTile (ourLudder);
								} else if (t.type == "door") {		
					
										ShipDoor randomDoor = new ShipDoor ();
					
										t.spot = getGridVectByVector (t.spot);
					
										randomDoor.x = t.spot.x;
					
										// Doors sit 8 units lower than the flipped grid point.
										randomDoor.y = (t.spot.y * -1) + map.mapHeight - 8;
					
										randomDoor.sortZ = 4;
					
										map.AddChild (randomDoor);
					
										doors.Add (randomDoor);
										// A non-empty property1 becomes the door id, which
										// interactable "door" switches match against their
										// itemToUse.
										if (t.property1 != "") {
												randomDoor.id = t.property1;
										}
										// Name "l" is a plain locked door. Name "k" needs a key:
										// property2 is split on '=' into key user, sprite, detail
										// text and an optional "exp". For example,
										// "k1=doorB=Locked=exp" gives user "k1", swaps to "doorB"
										// if that differs from the current sprite, shows "Locked",
										// and makes the door explode.
										if (t.name == "l") {
												randomDoor.lockit ();
										} else if (t.name == "k") {
					
												randomDoor.lockit ();
												randomDoor.needsKey = true;
					
												string[] propSplit = t.property2.Split ('=');
												randomDoor.user = propSplit [0];
												if (propSplit.Length > 1) {
														if (propSplit [1] != randomDoor.getSpriteString ()) {
																randomDoor.swapDoor (propSplit [1]);
														}
												}
												if (propSplit.Length > 2) {
														randomDoor.detailString = propSplit [2];
												}
					
												if (propSplit.Length > 3) {
														if (propSplit [3] == "exp") {
																randomDoor.explodes = true;
														}
												}
										}
								} else if (t.type == "NPC") {
										if (okToGenerateNPCS) {
												// NPCs whose property2 is "hire" are skipped once
												// someone has been hired. Everything else is spawned
												// subject to the rolls below.
												if (t.property2 != "hire" || (t.property2 == "hire" && !didHire)) {
														if (npcs == null) {								
																npcs = new List<NPC> ();
														}
							
							
														bool yep = true;
														if (t.property2 == "hire") {
																// Values 0–89 fail, so a "hire" NPC appears with a
																// 10% chance.
																int test = UnityEngine.Random.Range (0, 100);
																if (test < 90) {
																		yep = false;
																}
														}
														string[] hireDetail = t.property1.Split ('*');
														// When the third '*'-separated field of property1 is
														// "r", this roll replaces any earlier result: test >
														// 90 passes for 91–99, a 9% chance.
														if (hireDetail.Length > 2) {
																if (hireDetail [2] == "r") {
																		int test = UnityEngine.Random.Range (0, 100);
																		if (test > 90) {
																				yep = true;
																		} else {
																				yep = false;
																		}
																}
														}
														if (yep) {
																NPC yay = new NPC ();
																yay.setupNPC (t, map);
																yay.sortZ = 4;
																map.AddChild (yay);
																npcs.Add (yay);
																SnapFContainerToTile (yay);
																// After snapping to a background tile, the NPC is
																// lowered by a quarter of its height.
																yay.y = yay.y - yay.height / 4;
														}
												}
										}
					
					
								} else if (t.type == "platform") {
					
										if (t.name == "movingPlatform") {
						
												// property1 and property2 are parsed with the
												// invariant culture, so they must use '.' as the
												// decimal separator whatever the system locale.
												movingPlatform d = new movingPlatform (new Vector2 (t.spot.x, (t.spot.y * -1) + map.mapHeight), float.Parse (t.property1, System.Globalization.CultureInfo.InvariantCulture), float.Parse (t.property2, System.Globalization.CultureInfo.InvariantCulture));
												d.sortZ = 4;
												map.AddChild (d);
												specialTiles.Add ((specialTile)d);
						
					
										} else if (t.name == "crumblePlatform") {
						
						
												Vector2 temp = new Vector2 (t.spot.x, (t.spot.y * -1) + map.mapHeight);
												temp = getGridVectByVector (temp);
												specialTile dd = new specialTile ();
												dd.x = temp.x;
												dd.y = temp.y;
												dd.setAsCrumblingPlatform (t.property1);
												dd.sortZ = 4;
												map.AddChild (dd);
												specialTiles.Add (dd);
												// property2 holds the crumble cooldown as an
												// invariant-culture float. A non-numeric value
												// throws a FormatException.
												dd.cooldown = float.Parse (t.property2, System.Globalization.CultureInfo.InvariantCulture);
												Debug.Log (dd.cooldown);
										} else if (t.name == "crumbleRoof") {
						
												Vector2 temp = new Vector2 (t.spot.x, (t.spot.y * -1) + map.mapHeight);
												temp = getGridVectByVector (temp);
												specialTile dd = new specialTile ();
												dd.x = temp.x;
												dd.y = temp.y;
												dd.setAsCrumblingRoof (t.property1);
												dd.sortZ = 4;
												map.AddChild (dd);
												specialTiles.Add (dd);					
						
											
										}
					
								} else if (t.type == "exit") {
					
										// The name must look like "index=id". For example,
										// "2=left" gives nextRoomIndex 2 and idToUse "left". A
										// name without '=' throws at split[1], and a non-numeric
										// index throws a FormatException.
										string[] split = t.name.Split ('=');
					
					
					
										int nextIndex = int.Parse (split [0]);
					
										exit e = new exit ();
					
										e.nextRoomIndex = nextIndex;
					
										e.width = t.width;
					
										e.height = t.height;
					
										// The top-edge y is flipped and then lowered by the object
										// height, so position marks the flipped object's lower
										// edge.
										e.position = new Vector2 (t.spot.x, (t.spot.y * -1) + map.mapHeight - t.height);
					
										e.x = e.position.x;
					
										e.y = e.position.y;
					
										e.idToUse = split [1];
					
										exits.Add (e);
					
								} else if (t.type == "enter") {
					
					
										enter e = new enter ();
					
										e.width = t.width;
					
										e.height = t.height;
					
										e.position = new Vector2 (t.spot.x, (t.spot.y * -1) + map.mapHeight - t.height);
					
										e.x = e.position.x;
					
										e.y = e.position.y;
					
										// The raw name becomes the id that getEnterFromId matches,
										// so it should equal some exit's idToUse.
										e.id = t.name;
					
										enters.Add (e);
					
								} else if (t.type == "objective-item") {
										// Objective items are queued only until the objective is
										// finished. They become live items later in initilizeArea.
										if (!finishedObjective) {
						
												Vector2 pos = new Vector2 (t.spot.x, (t.spot.y * -1) + map.mapHeight);
						
												addItemToGenerate (pos, t.name);
										}
								} else if (t.type == "podSpot") {
					
					
										docks = true;
										if (t.name == "exit") {
						
												dropSpot = new Vector2 (t.spot.x, (t.spot.y * -1) + map.mapHeight);
						
										} else if (t.name == "entrance") {
						
												dockSpot = new Vector2 (t.spot.x, (t.spot.y * -1) + map.mapHeight);
						
										}
					
								} else if (t.type == "dropItem") {
					
										if (!gotResources) {
												Vector2 pos = new Vector2 (t.spot.x, (t.spot.y * -1) + map.mapHeight);
						
												if (!itemsToGenerate.ContainsKey (pos)) {
														addItemToGenerate (pos, t.name);
												}
										}
					
								} else if (t.type == "data") {
										// property2 needs at least three '='-separated parts. Part
										// 1 names the zone and part 2 is the level threshold. For
										// example, with "x=zoneA=3", the data is placed only while
										// the level of zoneA is below 3. Part 0 is not read.
										string[] property2split = t.property2.Split ('=');
										int DataLevel = StatsAndModiferManager.getPlanetZoneLevel (property2split [1]);
										if (DataLevel < int.Parse (property2split [2])) {
												DROPdata d = new DROPdata (t.name);
												d.isPickup = false;
												Vector2 pos = new Vector2 (t.spot.x, (t.spot.y * -1) + map.mapHeight);
						
												d.detailString = t.property1;
												d.setTotallyAtPosition (pos);
												d.setAsDropZoneData (property2split [1], int.Parse (property2split [2]));
												droppedItems.Add (d);
										}
					
								} else if (t.type == "resource") {
										if (!gotResources) {
												// roll > 70 holds for 71–99, so each resource spot
												// is kept 29% of the time.
												int roll = UnityEngine.Random.Range (0, 100);
												if (roll > 70) {
														// Adding 16 to the raw TMX y moves the resource one
														// tile down once flipped. The key stays unflipped
														// because initilizeArea does the flip.
														if (t.property1 == "-8") {
																t.spot.y = t.spot.y + 16;
														}
														addResourceToGenerate (t.spot, t.name);
												}
										}
					
					
								} else if (t.type == "interactable") {
										Vector2 pos = new Vector2 (t.spot.x, (t.spot.y * -1) + map.mapHeight);
										pos = getGridVectByVector (pos);
										specialTile dd = new specialTile ();
										dd.x = pos.x;
										dd.y = pos.y;
										dd.setAsCanInteract (t.property1);
										dd.sortZ = 4;
										map.AddChild (dd);
										specialTiles.Add (dd);
					
										// The name is split on '=' into flags that are applied in
										// order, so several can combine. "add" passes true and
										// "addb" passes false to setAddsSprite, "+8" raises the
										// tile by 8 units, and "cexp" parses property2 as a float.
										// The "add", "cexp" and "door" flags all read the same
										// property2.
										string[] propertyOneSplit = t.name.Split ('=');
										foreach (string s in propertyOneSplit) {
							
												if (s == "addb" || s == "add") {
														//adds;
														bool behind = true;
														if (s == "addb") {
																behind = false;
														}
														dd.setAddsSprite (t.property2, behind);
												} else if (s == "dmg") {
														//dmgs
														dd.switchesDamage = true;
												} else if (s == "crumbleRoof") {
														//flips into  crumble
														dd.setAsPullDownCrumble (t);
												} else if (s == "+8") {
														dd.y = dd.y + 8;
												} else if (s == "exp") {
														dd.setAsExplode ();
												} else if (s == "cexp") {
														dd.setAsChargeExplode (float.Parse (t.property2, System.Globalization.CultureInfo.InvariantCulture));
												} else if (s == "door") {
														string toOpen = t.property2;
														dd.setAsEffectsDoor (toOpen);
												}
							
						
										}
										dd.addSelelctor ();
					
					
					
								}
			
			
						}
		
				}
		
				okToGenerateNPCS = false;
				gotResources = true;
		}

		/// <summary>
		/// Rounds a point to the centre of its grid cell. For example, with mapHeight 320, the
		/// point (40, 100) maps to cell [2, 15], which gives (2*16+8, 320-240+16) = (40, 96).
		/// </summary>
		public Vector2 getGridVectByVector (Vector2 v)
		{
				int[] ar = getGridPositionForVector (v);
				return new Vector2 (ar [0] * 16 + 8, (map.mapHeight - ar [1] * 16 + 16));
		}
	
		public enter getEnterFromId (string id)
		{
				foreach (enter e in enters) {
						if (e.id == id) {
								return e;
						}
				}
				// Returns null when no entrance has the id, so callers must check the result.
				return null;
		}

		/// <summary>
		/// NPCs whose user is "delete" are collected, marked "hiref" and handed to CrewmenManager
		/// after the loop. The list is not changed while iterating. Any NPC with user "hire" sets
		/// blockDropPod for this call.
		/// </summary>
		public void updateNPC (crewPlayer p)
		{
				if (npcs != null && npcs.Count > 0) {
			
						List<NPC> garbage = null;
						bool ok = false;
						bool shouldDisableDrop = false;
						for (int i = 0; i<npcs.Count; i++) {
								
								if (npcs [i].user == "delete") {
										if (garbage == null) {
												garbage = new List<NPC> ();
										}
										garbage.Add (npcs [i]);
										didHire = true;
										npcs [i].user = "hiref";
										continue;
								}
					
								if (npcs [i].user == "hire") {
										npcs [i].useDropPod ();
										shouldDisableDrop = true;
								}
					
					
								// Once one NPC returns true from handleNPCInteraction, the others
								// are not asked this call, so a single E release acts on at most
								// one NPC.
								if (Input.GetKeyUp (KeyCode.E)) {
										if (!ok) {
												ok = handleNPCInteraction (npcs [i], p);
										}
								}
					
					
								// Near the left edge of the map, the window is widened by the
								// distance the player is short of halfWidth. For example, with
								// halfWidth 240 and player.x 100, extra is 140 and the window
								// spans -260 to 600.
								float extra = Futile.screen.halfWidth - p.x;
								if (extra < 0f) {
										extra = 0;
								}
								if (npcs [i].x > p.x - Futile.screen.halfWidth - Futile.screen.halfWidth / 2 && npcs [i].x < p.x + Futile.screen.halfWidth + Futile.screen.halfWidth / 2 + extra) {
					
					
					
										npcs [i].checkForHOverHIghlight ();
										if (npcs [i].boundingBox ().Contains (map.GetLocalMousePosition ())) {
												npcs [i].checkForCursorUpdate (true);
												HoverInfoManager.checkIfHovering (npcs [i], npcs [i].hoverPriority);
												if (Input.GetMouseButtonUp (1)) {
														TextAlertManager.newHUDdetailstring ("This person appears to be friendly");
								
												}
										}
					
										if (!npcs [i].isTalking) {
												npcs [i].update ();
												npcs [i].Gravity ();
												if (npcs [i].canInteract && !npcs [i].isSelected) {
														if (npcs [i].boundingBox ().Contains (p.GetPosition ())) {
																npcs [i].displaySelectorSprite ();
														}
												
												} else {
														if (npcs [i].isSelected && !npcs [i].boundingBox ().Contains (p.GetPosition ())) {
																npcs [i].hideSelectorSprite ();
														}
												
												}
							
												if (!npcs [i].isGiant ()) {
														checkAndResolveMapCollision (npcs [i]);
												}
												// Only NPCs that are not talking move and collide.
												// Giant NPCs skip tile collision entirely.
												npcs [i].SetAtDesiredPosition ();//update the individual AI on position, collision, and possibly animation
										} else {
												// A talking NPC stays frozen while UI_Comms is open.
												// Once the dialog closes, isTalking is cleared and
												// the NPC resumes on the next call.
												if (UI_Comms.Active ()) {
						
														if (npcs [i].isSelected) {
																npcs [i].isSelected = false;
																npcs [i].update ();
														}
												} else {
														npcs [i].isTalking = false;
												}
						
						
										}
								}
						}
						//clean up
						if (garbage != null && garbage.Count > 0) {
								foreach (NPC n in garbage) {
										npcs.Remove (n);
										if (n.user != "hiref") {
												n.RemoveAllChildren ();
												n.RemoveFromContainer ();
												n.clearDropPod ();
										} else {
												CrewmenManager.addCrewToHire (n);
												n.RemoveFromContainer ();
												n.alpha = 1;
										}
								}
								garbage.Clear ();
						}
						if (shouldDisableDrop) {
								blockDropPod = true;
						} else {
								if (blockDropPod) {
										blockDropPod = false;
								}
						}
			
				}
		}

		/// <summary>
		/// Returns true when the key press was consumed. If a comms dialog is open, it is cleared,
		/// movement is unlocked and talking ends. Otherwise, a trader that the player stands in
		/// stops the player and locks movement.
		/// </summary>
		bool handleNPCInteraction (NPC npc, crewPlayer p)
		{
		
				if (UI_Comms.Active ()) {
						if (Input.GetKeyUp (KeyCode.E)) {
								UI_Comms.Clear ();
						}
						if (UI_Comms.Active ()) {
								UI_Comms.Clear ();
								p.movementLocked = false;
								npc.isTalking = false;
						}
						return true;
				} else {
						if (npc.boundingBox ().Contains (p.GetPosition ())) {
								if (npc.isTrader) {
										p.xspeed = 0;
										p.yspeed = 0;
										p.movementLocked = true;
										return true;
								}
						}
				}
				return false;
		}
	
		/// <summary>
		/// Scans every background tile, and the last tile containing the container's point wins. If
		/// none contains it, the position is left unchanged. backgroundTiles must be set.
		/// </summary>
		public void SnapFContainerToTile (FContainer c)
		{
				Vector2 cpos = new Vector2 (c.x, c.y);
				for (int i = 0; i<backgroundTiles.tiles.Count; i++) {
						if (backgroundTiles.tiles [i].boundingBox ().Contains (cpos)) {
								c.x = backgroundTiles.tiles [i].x;
								c.y = backgroundTiles.tiles [i].y;
						}
				}
		}
	
		/// <summary>
		/// Probes the hazard cell one column right of and one row above the player's probe cell. A
		/// tile there deals 1 damage from the tile's position, but only while the player can be
		/// hit.
		/// </summary>
		public void checkHazards (crewPlayer player)
		{
				if (hazards != null && player.canBeHit ()) {
						int[] actorpos = getActorGridposition (player);
						int[] onTile = {
								actorpos [0] + 1,
								actorpos [1] - 1
						};
						if (onTile [0] > 0 && onTile [1] > 0 && onTile [0] < obstacles.tempTiles.GetLength (0) && onTile [1] < hazards.tempTiles.GetLength (1) && hazards.tempTiles [onTile [0], onTile [1]] != null) {
								player.gotHit (1, hazards.tempTiles [onTile [0], onTile [1]].GetPosition ());

						}
				}
		}

		/// <summary>
		/// Loads or reuses the map and binds layers by name, where a later layer with the same name
		/// overrides an earlier one. It then positions the map and, for non-random maps, runs
		/// parallax and generateGameObjects. generateGameObjects has to run before the
		/// itemsToGenerate loop below, because it fills that dictionary after the clear.
		/// </summary>
		public void initilizeArea (bool completedObjective, bool diddHire)
		{

				alpha = 0;
				didHire = diddHire;
				if (map == null || !map.isRandom) {
						map = new TMXMap ();
						map.LoadMapFile (filepath, filename);
				}
		
		
				AddChild (map);
				if (map.Layers != null) {
						foreach (TMXLayer l in map.Layers) {
				
								if (l.name == "obstacles") {
										obstacles = l;
								}		
				
								if (l.name == "hazards") {
										hazards = l;
								}
				
								if (l.name == "background") {
										backgroundTiles = l;
								}
				
								if (l.name == "hidden") {
										hiddenWalls = l;
										foreach (TMXTile t in l.tiles) {
												t.isVisible = false;
										}
								}
						}
		
						// Cleared before generateGameObjects refills it. Entries queued by earlier
						// loads are dropped here, and only objects that generateGameObjects still
						// queues on this call are built.
						itemsToGenerate.Clear ();
				}
		
				map.x = -Futile.screen.halfWidth + map.mapWidth / 2;
				map.y = -map.mapHeight / 2 - 8;
				// The map's y is capped at -halfHeight - 8. For example, with mapHeight 320 and
				// halfHeight 240, -168 becomes -248.
				if (map.y > -Futile.screen.halfHeight - 8) {
			
						map.y = -Futile.screen.halfHeight - 8;
		
				}
		
				if (!map.isRandom) {
						parallaxLayers.loadAllNodes (this);
				}
		
				if (background != null && background != "") {
						bg = new FSprite (background);
						AddChild (bg);
						bg.MoveToBack ();
				}
		
				// With sorting on, sortZ decides draw order: coins and items at 3, actors and
				// tiles at 4, and fx at 100 on top.
				map.shouldSortByZ = true;
				if (npcs != null && npcs.Count > 0) {
						foreach (NPC n in npcs) {
								map.AddChild (n);
						}
				}
				if (!map.isRandom) {
						generateGameObjects ();
				}
		
				if (droppedItems != null && droppedItems.Count > 0) {
						for (int i = 0; i<droppedItems.Count; i++) {
								map.AddChild (droppedItems [i]);
								droppedItems [i].sortZ = 3;
						}
				}
		
				fx = new SpecialFX ();
		
				map.AddChild (fx);
		
				fx.sortZ = 100;
		
				if (itemsToGenerate != null && itemsToGenerate.Count > 0) {
						foreach (var pair in itemsToGenerate) {
								DroppableItem toAdd = MasterItemGenerator.generateDropItemByString (pair.Value);
								if (toAdd != null) {
										Debug.Log (toAdd.name);
										// A "coin" entry becomes a Coin in the coins list rather
										// than a DroppableItem. Both keep oPos and str so that
										// their queued key can be matched later.
										if (toAdd.name != "coin") {
							
												toAdd.oPos = pair.Key;
												toAdd.str = pair.Value;
												toAdd.x = pair.Key.x;
												toAdd.y = pair.Key.y;
												toAdd.desiredPosition.x = pair.Key.x;
												toAdd.desiredPosition.y = pair.Key.y;
												map.AddChild (toAdd);
												droppedItems.Add (toAdd);
												toAdd.setYvecTo (0);
												toAdd.setXvecTo (0);
						
										} else {
						
												Coin fakeCoin = new Coin ();
												fakeCoin.oPos = pair.Key;
												fakeCoin.str = pair.Value;
												fakeCoin.x = pair.Key.x;
												fakeCoin.y = pair.Key.y;
												fakeCoin.desiredPosition.x = pair.Key.x;
												fakeCoin.desiredPosition.y = pair.Key.y;
												map.AddChild (fakeCoin);
												coins.Add (fakeCoin);
												fakeCoin.setYvecTo (0);
												fakeCoin.setXvecTo (0);
						
										}
								}
						}
				}				 
		
				if (resources == null) {
						resources = new List<ResourceNode> ();
				} else {
						foreach (ResourceNode r in resources) {
								map.AddChild (r);		
						}
				}
		
				if (resourceToGenerate != null && resourceToGenerate.Count > 0) {
						foreach (var pair in resourceToGenerate) {
								ResourceNode re = new ResourceNode (pair.Value, pair.Value);
			
								// The resource keys are raw TMX spots, so y is flipped here.
								Vector2 newPos = new Vector2 (pair.Key.x, (pair.Key.y * -1) + map.mapHeight);
				
								re.oPos = pair.Key;
				
								re.y = newPos.y;
				
								re.x = newPos.x;

								re.sortZ = 3;

								map.AddChild (re);
				
								SnapFContainerToTile (re);
				
								// Probes just below the node's bottom edge. The first obstacle
								// tile found there makes the node rest on its top. For example,
								// for a tile at y 100 with height 16 and a node with height 16,
								// re.y becomes 108 + 8 = 116. Setting i past Count ends the scan.
								Vector2 offsetPOS = new Vector2 (re.x, re.y - re.height / 2);
								for (int i = 0; i<obstacles.tiles.Count; i++) {
										if (obstacles.tiles [i].boundingBox ().Contains (offsetPOS)) {
												re.y = (obstacles.tiles [i].y + obstacles.tiles [i].height / 2) + re.height / 2;
												re.x = obstacles.tiles [i].x;
												i = obstacles.tiles.Count + 1;
										}
								}
				
								resources.Add (re);
			
						}
						resourceToGenerate.Clear ();
				}
		
		}
	
		/// <summary>
		/// halfWidth actually holds the full screen width here. Between the clamps, map.x ends up
		/// as -v.x. For example, with width 480 and v.x 600, mod is 840 and map.x is 240 - 840 =
		/// -600. With v.x below 240, the lower clamp holds map.x at -240.
		/// </summary>
		public void ManualsetCameraPos (Vector2 v)
		{
		
				float halfWidth = Futile.screen.width;
		
				int mod = (int)v.x;
		
				mod = mod + (int)(halfWidth / 2);
		
				mod = Mathf.Clamp (mod, (int)halfWidth, (int)x + (int)map.mapWidth - (int)(map.tileWidth / 2) - 1);
		
				float newAmount = ((int)halfWidth / 2 - mod);
		
				map.x = newAmount;
		}
	
		public void centerMapTotallyOnPlayer (crewPlayer player)
		{
				// Follows the player vertically only when the map is taller than the screen. It
				// uses the same arithmetic as ManualsetCameraPos, but the lower clamp bound is 8
				// units higher.
				if (Futile.screen.height < map.mapHeight) {
						float halfHeight = Futile.screen.height;
			
						int mod = (int)player.y;
			
						mod = mod + (int)(halfHeight / 2);	
			
						mod = Mathf.Clamp (mod, (int)halfHeight + 8, (int)y + (int)map.mapHeight - (int)(map.tileHeight / 2) - 1);
			
						float newAmount = Mathf.Floor ((int)halfHeight / 2 - mod);
			
						map.y = newAmount;
				}


				if (Futile.screen.width < map.mapWidth) {
						float halfWidth = Futile.screen.width;
		
						int mod = (int)player.x;
		
						mod = mod + (int)(halfWidth / 2);
		
						mod = Mathf.Clamp (mod, (int)halfWidth, (int)x + (int)map.mapWidth - (int)(map.tileWidth / 2) - 1);
		
						float newAmount = ((int)halfWidth / 2 - mod);
		
						map.x = newAmount;
				} else {
						// A map narrower than the screen is held at a fixed x of -(mapWidth/2) + 8
						// rather than following the player.
						if (map.x != -(map.mapWidth / 2) + 8) {
								map.x = -(map.mapWidth / 2) + 8;
						}
				}
		}
	
		public void updateSpecialTiles (crewPlayer player)
		{
				for (int i = 0; i<specialTiles.Count; i++) {
						// Tiles are updated while within one screen width of the player plus their
						// own width, so wide tiles start updating before they come into view.
						if (specialTiles [i].x > player.x - Futile.screen.width - specialTiles [i].width && specialTiles [i].x < player.x + Futile.screen.width + specialTiles [i].width) {
								specialTiles [i].update ();
								if (specialTiles [i].effectsDoor) {
										if (specialTiles [i].container != null) {
												if (specialTiles [i].boundingBox ().Contains (specialTiles [i].container.GetLocalMousePosition ())) {
														MouseManager.attentionCursor ();
														// GetMouseButton is true on every call while the
														// button is held, so the hint is posted repeatedly
														// during the hold.
														if (Input.GetMouseButton (1)) {
																TextAlertManager.newHUDdetailstring ("A button");
														}
												}
										}
								}
						}
				}
		}

		/// <summary>
		/// Resolves the player against doors and then against special tiles. Any branch that
		/// removes a door or tile returns at once, so the remaining tiles and the ladder reset at
		/// the end are skipped for that call.
		/// </summary>
		public void checkPlayerAgainstSpecial (crewPlayer player)
		{				
			
				if (doors != null && doors.Count > 0) {
						for (int i = 0; i<doors.Count; i++) {
				
								ShipDoor currentDoor = doors [i];
								currentDoor.update ();
				
								if (RXRectExtensions.CheckIntersect (currentDoor.boundingBox (), player.boundingBox ())) {
										if (!currentDoor.locked) {
												currentDoor.registerCollision ();
										}
										if (!currentDoor.opened ()) {
												// A player standing on top of a door (within half
												// its width, not rising, and with its top in reach)
												// is not pushed. Otherwise, the player is placed 1
												// unit clear of whichever side they came from.
												if (currentDoor.x > player.x - currentDoor.width / 2 && currentDoor.x < player.x + currentDoor.width / 2 && player.yspeed <= 0 && currentDoor.y > player.desiredPosition.y - currentDoor.height / 2 - player.height / 2 - 1) {
						
												} else {
							
														if (currentDoor.x > player.x + player.width / 2 + currentDoor.width / 2 - 2) {
								
																player.desiredPosition.x = currentDoor.x - currentDoor.width / 2 - player.width / 2 - 1;
																if (currentDoor.needsKey && currentDoor.locked) {
										
																		// Holding the key opens a keyed door on contact. An
																		// exploding door is taken out of the list, which is
																		// why the method returns before the loop reads the
																		// next index.
																		if (StatsAndModiferManager.hasKey (currentDoor.user)) {
												//open door
																				if (currentDoor.explodes) {
														
																						currentDoor.explode ();
														
																						doors.Remove (currentDoor);
														
																						return;
																				} else {
																						if (currentDoor.locked) {
																								currentDoor.unlockit ();
																						}
														
																				}
														
																		}
										
																}
																// The door's text is shown only while the player is
																// moving against it.
																if (player.xspeed != 0 && currentDoor.detailString != "") {
										
																		TextAlertManager.newHUDdetailstring (currentDoor.detailString);
										
																}
														
														} else if (currentDoor.x < player.x - player.width / 2 - currentDoor.width / 2 + 2) {
								
																player.desiredPosition.x = currentDoor.x + currentDoor.width / 2 + player.width / 2 + 1;
																if (currentDoor.needsKey && currentDoor.locked) {
										
																		if (StatsAndModiferManager.hasKey (currentDoor.user)) {
												//open door
																				if (currentDoor.explodes) {
														
																						currentDoor.explode ();
														
																						doors.Remove (currentDoor);
														
																						return;
																				} else {
																						if (currentDoor.locked) {
																								currentDoor.unlockit ();
																						}
														
																				}
														
																		}
										
																}
																if (player.xspeed != 0 && currentDoor.detailString != "") {
										
																		TextAlertManager.newHUDdetailstring (currentDoor.detailString);
										
																}
														}
						
												}
					
										}
				
								}				
						}
				}
				
				bool ladderOK = false;

				for (int i = 0; i<specialTiles.Count; i++) {
			
						specialTile current = specialTiles [i];
			
						// An armed charge tile calls charging() until its colour reads red, and
						// then explodes. The radius is (height/2)*(width/2), so a 16x16 tile gives
						// 64 units and deals 4 damage inside it.
						if (current.chargeExplode && current.go) {
								if (current.currentColor () == Color.red) {
										CRSoundManager.playSoundEffect ("explode");
										float bombRadius = current.height / 2 * (current.width / 2);
										if (Vector2.Distance (player.GetPosition (), current.GetPosition ()) < bombRadius) {
												player.gotHit (4, current.GetPosition ());
										}
										FXObject explode = new FXObject ();
										explode.callLargeMissleExplodeSPACE ();
										explode.x = current.x;
										explode.y = current.y;
										map.AddChild (explode);
										SpecialFX.runSpecialEffect (explode);
										SpecialFX.generateExplosions (current.GetPosition (), map, 5, current.width);
										current.RemoveAllChildren ();
										current.RemoveFromContainer ();
										specialTiles.Remove (current);
										return;
								} else {
										current.charging ();
								}
						}
			
						// Only tiles within half a screen width of the player react to proximity,
						// interaction, damage or standing.
						if (current.x > player.x - Futile.screen.halfWidth && current.x < player.x + Futile.screen.halfWidth) {
								if (current.isCrumbleRoof) {
										if (!current.pleaseHurt) {
												float diff = Mathf.Abs (current.x - player.x);
												// A player below a crumble roof and within 24 units
												// horizontally triggers the dust effect and turns
												// the tile into a boulder.
												if (current.y > player.y && diff <= 24) {
														//play sound effect;
														FXObject explode = new FXObject ();
														explode.callWallDust ();
														explode.x = current.x;
														explode.y = current.y;
														map.AddChild (explode);
														SpecialFX.runSpecialEffect (explode);
														CRSoundManager.playSoundEffect ("crumble");
														SpecialFX.generateExplosions (new Vector2 (explode.x, explode.y), map, 0, 12);
														current.setAsBoulder ();
												}
										} else {
												// A falling roof drops on each call until its centre
												// lies inside an obstacle tile, and then it bursts
												// and is removed.
												current.drop ();
												foreach (TMXTile t in obstacles.tiles) {
														if (t.boundingBox ().Contains (current.GetPosition ())) {
																FXObject explode = new FXObject ();
																explode.callMediumExplode ();
																explode.y = current.y;
																explode.x = current.x;
																map.AddChild (explode);
																SpecialFX.runSpecialEffect (explode);
																current.RemoveAllChildren ();
																current.RemoveFromContainer ();
																specialTiles.Remove (current);
																return;
														}
												}
										}
								}
								// Releasing E on an overlapping interactable applies each of its
								// flags in sequence: arming, toggling damage, adding a sprite,
								// turning into a crumble roof, exploding, and unlocking a door.
								if (current.canInteract) {
										if (RXRectExtensions.CheckIntersect (current.boundingBox (), player.boundingBox ())) {
												current.showSelector ();
												if (Input.GetKeyUp (KeyCode.E)) {
														if (current.chargeExplode) {
																current.go = true;
																current.canInteract = false;
														}
														if (current.switchesDamage) {
																if (!current.pleaseHurt) {
																		current.pleaseHurt = true;
																} else {
																		current.pleaseHurt = false;
																}
														}
														if (current.adds) {
																FSprite addedSprite = new FSprite (current.otherSprite);
																current.AddChild (addedSprite);
																if (current.addsBehind) {
																		addedSprite.MoveToBack ();
																}
																FXObject explode = new FXObject ();
																explode.callWallDust ();
																current.AddChild (explode);
																SpecialFX.runSpecialEffect (explode);
																SpecialFX.generateExplosions (Vector2.zero, current, 0, 16);
										
														}
														if (current.changesToCrumbleRoof) {
																current.RemoveAllChildren ();
																current.y = current.y + 16;
																current.canInteract = false;
																current.changesToCrumbleRoof = false;
																current.dropSpeed = 0;
																current.setAsCrumblingRoof (current.otherSprite);
										
														}
														if (current.explodes) {
																CRSoundManager.playSoundEffect ("explode");
																// The radius here is height*width, so a 16x16 tile
																// reaches 256 units, much further than a charge
																// explosion.
																float bombRadius = current.height * (current.width);
																if (Vector2.Distance (player.GetPosition (), current.GetPosition ()) < bombRadius) {
																		player.gotHit (4, current.GetPosition ());
																}
																FXObject explode = new FXObject ();
																explode.callLargeMissleExplodeSPACE ();
																explode.x = current.x;
																explode.y = current.y;											
																map.AddChild (explode);
																SpecialFX.runSpecialEffect (explode);
																SpecialFX.generateExplosions (current.GetPosition (), map, 5, current.width);
																current.RemoveAllChildren ();
																current.RemoveFromContainer ();
																specialTiles.Remove (current);
																return;
										
														}
														if (current.effectsDoor) {
																// The last door whose id matches itemToUse is used.
																// effectsDoor is cleared even when no door matched,
																// so the switch works once.
																ShipDoor usingDoor = null;
																if (doors != null) {
																		foreach (ShipDoor d in doors) {
																				if (d.id == current.itemToUse) {
																						usingDoor = d;
																				}
																		}
																}
																if (usingDoor != null && usingDoor.locked) {
																		usingDoor.unlockit ();
																}
										
																current.effectsDoor = false;
										
														}
												}
										} else {
												current.hideSelector ();
										}
								}
						
								// A damaging tile deals 1 damage and knocks the player away from
								// it. It skips a player who is already hurt, and for
								// needsVectCollision tiles it requires the player's centre inside
								// the tile. A crumble roof is used up by the hit.
								if (current.pleaseHurt) {
										bool damage = true;
										if (current.needsVectCollision) {
												if (!current.boundingBox ().Contains (player.GetPosition ())) {
														damage = false;
												}
										}
										if (player.hurt) {
												damage = false;
										}
										if (damage) {
												if (RXRectExtensions.CheckIntersect (player.boundingBox (), current.boundingBox ())) {
														player.gotHit (1, current.GetPosition ());
										
														if (current.x > player.x) {
																player.pushedRight ();
														} else {
																player.pushedLeft ();
														}
										
														FXObject flash = new FXObject ();
										
														flash.callMediumExplode ();
										
														flash.setColor (Color.red);
										
														player.AddChild (flash);
														SpecialFX.runSpecialEffect (flash);
														if (current.isCrumbleRoof) {
																current.RemoveAllChildren ();
																current.RemoveFromContainer ();
																specialTiles.Remove (current);
																return;
														}
												}
										}
								}
			
								// ladderOK records whether any ladder is holding the player on
								// this call. Pressing up or down while not on a ladder grabs it,
								// and down also steps the player 8 units lower.
								if (current.isLadder && RXRectExtensions.CheckIntersect (player.boundingBox (), current.boundingBox ())) {
						
										if (player.onLadder && player.desiredPosition.y > current.y - player.height / 2 - current.height / 2 + 4) {
							
												ladderOK = true;
												player.desiredPosition.x = current.x;
										}
					
										if (!player.onLadder && current.y > player.y - player.height / 2 - current.height / 2 - 2 && (Input.GetKey (KeyCode.W) || Input.GetKey (KeyCode.S) || Input.GetKey (KeyCode.UpArrow) || Input.GetKey (KeyCode.DownArrow))) {
							
												if (Input.GetKey (KeyCode.S) || Input.GetKey (KeyCode.DownArrow)) {
														player.desiredPosition.y = player.desiredPosition.y - 8;//drop down
												}
							
												//startLadder
												player.onLadder = true;
												player.onGround = true;
												player.yspeed = 0;
												ladderOK = true;
												player.desiredPosition.x = current.x;
										}					
					
								} else if (current.isPlatform) {
										// Landing requires the player to be horizontally over the
										// platform, not rising, and with feet within reach of its
										// top. The player is then snapped so their bottom rests on
										// the platform's top edge.
										if (current.x > player.x - current.width / 2 && current.x < player.x + current.width / 2 && player.yspeed <= 0 && current.y > player.desiredPosition.y - current.height / 2 - player.height / 2 - 1) {
						
												if (current.y < player.y) {
														player.onGround = true;
														player.yspeed = 0;
														player.desiredPosition.y = (current.y + current.height / 2) + player.height / 2;
														// A crumble platform counts down its cooldown while
														// stood on, and breaks once the cooldown completes.
														if (current.isCrumble) {
																current.updateCooldown ();
																if (current.cooldownComplete ()) {
																		FXObject explode = new FXObject ();
																		explode.callWallDust ();
																		explode.x = current.x;
																		explode.y = current.y;
																		map.AddChild (explode);
																		SpecialFX.runSpecialEffect (explode);
																		CRSoundManager.playSoundEffect ("crumble");
																		SpecialFX.generateExplosions (new Vector2 (explode.x, explode.y), map, 0, 16);
																		current.RemoveAllChildren ();
																		current.RemoveFromContainer ();
																		specialTiles.Remove (current);
																		return;
																}
														}
														// A moving platform carries its rider by
														// getPlayerMoveFloat. The rider flag is set while
														// the player stands still and cleared once they move
														// sideways or rise.
														if (specialTiles [i].canMove) {
																if (specialTiles [i].hasRider) {
																		player.desiredPosition.x = player.desiredPosition.x + specialTiles [i].getPlayerMoveFloat ();
																}
																if (player.xspeed == 0 && player.yspeed <= 0 && !specialTiles [i].hasRider) {
								
																		specialTiles [i].hasRider = true;
								
																} else if (player.xspeed != 0 || player.yspeed > 0) {
								
																		if (specialTiles [i].hasRider) {
										
																				specialTiles [i].hasRider = false;
										
																		}
								
								
																}
														}
												
												} 
					
												if (current.x > player.x - current.width / 2 && current.x < player.x + current.width / 2 && player.yspeed > 0 && current.y + current.height / 2 - 2 > player.desiredPosition.y + player.height / 2) {
							
														player.desiredPosition.y = current.y - current.height / 2 - player.height / 2 - 2;
														player.yspeed = 0;
												} else if (current.x > player.x + player.width / 2 + current.width / 2 - 2) {
														if (current.y > player.y - player.height / 2 && current.y < player.y + player.height / 2) {
																player.desiredPosition.x = current.x - current.width / 2 - player.width / 2 - 2;
														}
								
												} else if (current.x < player.x - player.width / 2 - current.width / 2 + 2) {
														if (current.y > player.y - player.height / 2 && current.y < player.y + player.height / 2) {
																player.desiredPosition.x = current.x + current.width / 2 + player.width / 2 + 2;
														}
												}
						
						
												
						
										}
								}

				
						}
				}
				// Reached only when no removal returned early. It releases the player from a
				// ladder they are no longer touching.
				if (player.onLadder && !ladderOK) {
						player.onLadder = false;
				}
		}

		/// <summary>
		/// Dead enemies spill coins, explosions scaled by their original HP times 2, and their
		/// guaranteed drops. Dead and fallen enemies go to garbage, because removing from enemies
		/// inside foreach would throw an InvalidOperationException. Enemies within the NPC-style
		/// window run AI, collision and door blocking.
		/// </summary>
		public void updateAllEnemies (crewPlayer player)
		{
				List<Enemy> garbage = null;
		
				foreach (Enemy e in enemies) {
			
						if (e.getHealth () <= 0) {
				
				
								generateCoinsAtPos (new Vector2 (e.x, e.y), e.debrisAmount);
				
								if (garbage == null) {
										garbage = new List<Enemy> ();
								}
								garbage.Add (e);
				
								SpecialFX.generateExplosions (e.position (), map, e.GetHpOriginal () * 2, e.width);
				
								CRSoundManager.playSoundEffect ("enemyDeadGeneric");
				
								foreach (DroppableItem d in e.getForSureDrops()) {
										map.AddChild (d);
										d.desiredPosition.x = e.x;
										d.desiredPosition.y = e.y;
										d.x = e.x;
										d.y = e.y;
										d.sortZ = 4;
										droppedItems.Add (d);
										
								}
				
						}
			
						float extra = Futile.screen.halfWidth - player.x;
						if (extra < 0f) {
								extra = 0;
						}
						if (e.x > player.x - Futile.screen.halfWidth - Futile.screen.halfWidth / 2 && e.x < player.x + Futile.screen.halfWidth + Futile.screen.halfWidth / 2 + extra) {
				
							//check conditions
								if(e.conditions.Count>0){
											e.updateConditions();
								}

								e.updater ();
				
				
								if (e.boundingBox ().Contains (map.GetLocalMousePosition ())) {
										e.checkForCursorUpdate (true);
										
										if (Input.GetMouseButtonUp (1)) {
												TextAlertManager.newHUDdetailstring (e.detailString);
										}
								}
				
								e.checkForHOverHIghlight ();
											
								player.checkBulletsForCollision (e);
				
								detectEnemyTouchPlayer (e, player);
				
								if (e.canMove) {
										e.run ();
								}
				
								if (!e.isGiant ()) {
										checkAndResolveMapCollision (e);
								}
				
								if (e.isGiant ()) {
										handleHugeEnemyCollision (e);
								}
				
								if (e.avoidsLedges && hiddenWalls != null) {
										checkAndResolveHIDDENMapCollision (e);
								}
				
				
				
								// Doors are checked after the position is applied, so their
								// push-back changes desiredPosition and takes effect on the next
								// SetAtDesiredPosition.
								e.SetAtDesiredPosition ();
				
				
								if (doors != null && doors.Count > 0) {
										for (int i = 0; i<doors.Count; i++) {
					
												ShipDoor currentDoor = doors [i];
					
												if (RXRectExtensions.CheckIntersect (currentDoor.boundingBox (), e.boundingBox ())) {
														if (!currentDoor.locked) {
																currentDoor.registerCollision ();
														}
														if (!currentDoor.opened ()) {
																if (currentDoor.x > e.x - currentDoor.width / 2 && currentDoor.x < e.x + currentDoor.width / 2 && currentDoor.y > e.desiredPosition.y - e.height / 2 - e.height / 2 - 1) {
							
																} else {
								
																		if (currentDoor.x > e.x + e.width / 2 + currentDoor.width / 2 - 2) {
									
																				e.desiredPosition.x = currentDoor.x - currentDoor.width / 2 - e.width / 2 - 1;
									
																		} else if (currentDoor.x < e.x - e.width / 2 - currentDoor.width / 2 + 2) {
									
																				e.desiredPosition.x = currentDoor.x + currentDoor.width / 2 + e.width / 2 + 1;
																		}
							
															
															
							
																}
							
														}
					
												}				
										}
								}
								// An enemy that falls below -(screenHeight + halfHeight/2) is
								// discarded. For example, with height 480 the limit is -600.
								if (e.y <= -(Futile.screen.height + Futile.screen.halfHeight / 2)) {
										if (garbage == null)
												garbage = new List<Enemy> ();
										garbage.Add (e);
										Debug.Log ("added to delete");
								}
			
				
						}	
		
			
				}
				
				//clean up garbage
				if (garbage != null && garbage.Count > 0) {
						foreach (Enemy e in garbage) {
								enemies.Remove (e);
								e.RemoveAllChildren ();
								e.RemoveFromContainer ();
						}
						garbage.Clear ();
				}


		}

		/// <summary>
		/// A hit-box overlap deals 1 damage and pushes the player away from the enemy's side, but
		/// only while the player can be hit.
		/// </summary>
		void detectEnemyTouchPlayer (Enemy enemy, crewPlayer player)
		{
				if (player.canBeHit () && RXRectExtensions.CheckIntersect (player.hitBox (), enemy.hitBox ())) {
						player.gotHit (1, enemy.GetPosition ());
			
						if (enemy.x > player.x) {
								player.pushedRight ();
						} else {
								player.pushedLeft ();
						}
				}
			
		}
	
		/// <summary>
		/// Loads the level immediately from its arguments instead of from getDataForLater's fields.
		/// It does not look up the hazards layer, places the map at the screen top, and requires a
		/// non-null background name.
		/// </summary>
		public void setupArea (string levelFilePath, string levelFileName, string backgroundz)
		{
		
				map = new TMXMap ();
		
				map.LoadMapFile (levelFilePath, levelFileName);
		
				AddChild (map);
		
				foreach (TMXLayer l in map.Layers) {
			
						if (l.name == "obstacles") {
								obstacles = l;
						}
				
						if (l.name == "background") {
								backgroundTiles = l;
						}
				
						if (l.name == "hidden") {
								hiddenWalls = l;
								foreach (TMXTile t in l.tiles) {
										t.isVisible = false;
								}
						}
				}
		
				map.y = Futile.screen.height / 2 - map.tileHeight / 2;
		
				map.x = -Futile.screen.halfWidth + 16;
		
				generateGameObjects ();
		
				foreach (Enemy e in enemies) {
						map.AddChild (e);
						e.sortZ = 4;
				}
		
				bg = new FSprite (backgroundz);
				AddChild (bg);
				bg.MoveToBack ();
		
				map.shouldSortByZ = true;
		
				fx = new SpecialFX ();
		
				map.AddChild (fx);
		
				fx.sortZ = 100;
		
		
		}
	
		/// <summary>
		/// Right edge of the level in the area's coordinates.
		/// </summary>
		public float endX ()
		{
		
				return x + map.mapWidth;
		
		}

		/// <summary>
		/// Probes cells around the actor's grid cell: the feet cell and the one to its right, the
		/// side cells one row up, and the ceiling cells two rows up. Landing puts the actor's
		/// bottom on the tile top: for a tile at y 96 with height 16 and an actor with height 32,
		/// the desired y becomes 104 + 16 = 120.
		/// </summary>
		public void checkAndResolveMapCollision (CRactor actor)
		{

				bool foundGround = false;
		
				int[] actorpos = getActorGridposition (actor);
				int[] ceilingTile = {
						actorpos [0], 
						actorpos [1] - 2
				};
				int[] rightCeiling = {
						actorpos [0] + 1, 
						actorpos [1] - 2
				};
				int[] feetTile = {
						actorpos [0], 
						actorpos [1]
				};
		
				int[] rightFeetTile = {
						actorpos [0] + 1, 
						actorpos [1]
				};
		
				int[] rightSide = {
						actorpos [0] + 1, 
						actorpos [1] - 1
				};
		
				int[] leftSide = {
						actorpos [0], 
						actorpos [1] - 1
				};
		  
				actor.onGround = false;
		
				if (actor.yspeed != 0) {
		
						actor.onCeiling = false;
				}
		
				// While resolving a doesntJump actor, yspeed is forced to 1, so the falling and
				// landing probes are skipped and the ceiling probe runs. It is reset to 0 at the
				// end.
				if (actor.doesntJump) {
						actor.yspeed = 1;
				}
		
				if (actor.yspeed <= 0) {//player is falling
						if (feetTile [0] >= 0 && feetTile [1] >= 0 && feetTile [0] < obstacles.tempTiles.GetLength (0) && feetTile [1] < obstacles.tempTiles.GetLength (1) && obstacles.tempTiles [feetTile [0], feetTile [1]] != null) {
								TMXTile theTile = obstacles.tempTiles [feetTile [0], feetTile [1]];
								if (theTile.x < actor.desiredPosition.x + theTile.width / 2 + 1 && theTile.x > actor.desiredPosition.x - theTile.width / 2 - 1) {
										if (actor.yspeed <= 0) {
												actor.desiredPosition.y = (theTile.y + theTile.height / 2) + actor.height / 2;
												actor.onGround = true;
												foundGround = true;
												// Actors that defy gravity keep their vertical speed
												// and are nudged 2 units up instead of stopping.
												if (!actor.defiesGravity) {
														actor.yspeed = 0;
												} else {
														actor.desiredPosition.y += 2;
												}
										}
								}
				
				
						}
				}
		
		
				if (actor.yspeed <= 0) {
						if (rightFeetTile [0] >= 0 && rightFeetTile [1] >= 0 && rightFeetTile [0] < obstacles.tempTiles.GetLength (0) && rightFeetTile [1] < obstacles.tempTiles.GetLength (1) && obstacles.tempTiles [rightFeetTile [0], rightFeetTile [1]] != null) {
								TMXTile theTile = obstacles.tempTiles [rightFeetTile [0], rightFeetTile [1]];
								if (theTile.x < actor.desiredPosition.x + theTile.width / 2 + 1 && theTile.x > actor.desiredPosition.x - theTile.width / 2 - 1) {
										if (actor.yspeed <= 0) {
												actor.desiredPosition.y = (theTile.y + theTile.height / 2) + actor.height / 2;
												actor.onGround = true;
												foundGround = true;
												actor.yspeed = 0;
										}
								}
						}
				}
		
		
		
				if (rightSide [0] >= 0 && rightSide [1] >= 0 && rightSide [0] < obstacles.tempTiles.GetLength (0) && rightSide [1] < obstacles.tempTiles.GetLength (1) && obstacles.tempTiles [rightSide [0], rightSide [1]] != null) {
						TMXTile theTile = obstacles.tempTiles [rightSide [0], rightSide [1]];
						if (theTile.x > actor.desiredPosition.x - theTile.width / 2 - actor.width / 2 - 2) {
								actor.desiredPosition.x = (theTile.x - theTile.width / 2) - actor.width / 2 - 1;
								actor.AIencounteredwall = true;
						}
			
			
				}
		
				if (leftSide [0] >= 0 && leftSide [1] >= 0 && leftSide [0] < obstacles.tempTiles.GetLength (0) && leftSide [1] < obstacles.tempTiles.GetLength (1) && obstacles.tempTiles [leftSide [0], leftSide [1]] != null) {
						TMXTile theTile = obstacles.tempTiles [leftSide [0], leftSide [1]];
						// The left wall is applied only when the tile reaches the actor's lower
						// body, sits left of its centre, and their boxes actually overlap.
						if (theTile.y > actor.y - actor.height / 2 - 2 && theTile.x < actor.x) {
				   
								if (RXRectExtensions.CheckIntersect (actor.boundingBox (), theTile.boundingBox ())) {
										actor.desiredPosition.x = theTile.x + theTile.width / 2 + actor.width / 2;
										actor.AIencounteredwall = true;
								}
				
						}
				}
		
				if (actor.yspeed > 0) {//player is jumping
						if (ceilingTile [0] >= 0 && ceilingTile [1] >= 0 && ceilingTile [0] < obstacles.tempTiles.GetLength (0) && ceilingTile [1] < obstacles.tempTiles.GetLength (1) && obstacles.tempTiles [ceilingTile [0], ceilingTile [1]] != null) {
								TMXTile theTile = obstacles.tempTiles [ceilingTile [0], ceilingTile [1]];
								if (theTile.x > actor.x - theTile.width / 2 && theTile.x < actor.x + theTile.width / 2) {
										actor.desiredPosition.y = (theTile.y - theTile.height / 2) - actor.height / 2;
										actor.yspeed = 0;
										actor.onCeiling = true;
								}				 
						}
			
			
						if (actor.yspeed > 0) {
								if (rightCeiling [0] > 0 && rightCeiling [1] > 0 && rightCeiling [0] < obstacles.tempTiles.GetLength (0) && rightCeiling [1] < obstacles.tempTiles.GetLength (1) && obstacles.tempTiles [rightCeiling [0], rightCeiling [1]] != null) {
										TMXTile theTile = obstacles.tempTiles [rightCeiling [0], rightCeiling [1]];
										if (theTile.x > actor.x - theTile.width / 2 && theTile.x < actor.x + theTile.width / 2) {
												actor.desiredPosition.y = (theTile.y - theTile.height / 2) - actor.height / 2;
												actor.yspeed = 0;
												actor.onCeiling = true;
										}				 
								}
						}
				}
		
				if (!foundGround) {
						if (actor.onGround) {
								actor.onGround = false;
						}
				}
		
				if (actor.doesntJump) {
						actor.yspeed = 0;
				}
		}

		/// <summary>
		/// For giant enemies, the floor probe sits floor(height/2/16) - 1 rows below the actor's
		/// cell. For example, height 64 gives 1 row and height 32 gives 0 rows. The side probes
		/// sample points 17 units above the enemy's bottom at its left edge and 16 units past its
		/// right edge.
		/// </summary>
		void handleHugeEnemyCollision (Enemy enemy)
		{
		
		
				int[] actorpos = getActorGridposition (enemy);
				int randVecmod = (int)Mathf.Floor ((enemy.height / 2) / 16) - 1;
				int[] ceilingTile = {
						actorpos [0],
						actorpos [1] + randVecmod
				};
				if (ceilingTile [0] >= 0 && ceilingTile [1] >= 0 && ceilingTile [0] < obstacles.tempTiles.GetLength (0) && ceilingTile [1] < obstacles.tempTiles.GetLength (1) && obstacles.tempTiles [ceilingTile [0], ceilingTile [1]] != null) {
						TMXTile theTile = obstacles.tempTiles [ceilingTile [0], ceilingTile [1]];
						if (theTile.y < enemy.y) {
								enemy.desiredPosition.y = (theTile.y + theTile.height / 2) + enemy.height / 2;
								enemy.yspeed = 0;
								enemy.onGround = true;
						}				 
				}
		
				Vector2 testL = new Vector2 (enemy.x - enemy.width / 2, enemy.y - enemy.height / 2 + 16 + 1);
				int[] testPosL = getGridPositionForVector (testL);
				if (testPosL [0] >= 0 && testPosL [1] >= 0 && testPosL [0] < obstacles.tempTiles.GetLength (0) && testPosL [1] < obstacles.tempTiles.GetLength (1) && obstacles.tempTiles [testPosL [0], testPosL [1]] != null) {
						TMXTile testTile = obstacles.tempTiles [testPosL [0], testPosL [1]];
						if (testTile.x < enemy.x && testTile.y > enemy.y - enemy.height) {
								enemy.desiredPosition.x = testTile.x + testTile.width + (enemy.width / 2);
						}
				}
		
				Vector2 testR = new Vector2 (enemy.x + enemy.width / 2 + 16, enemy.y - enemy.height / 2 + 16 + 1);
				int[] testPosR = getGridPositionForVector (testR);
				if (testPosR [0] >= 0 && testPosR [1] >= 0 && testPosR [0] < obstacles.tempTiles.GetLength (0) && testPosR [1] < obstacles.tempTiles.GetLength (1) && obstacles.tempTiles [testPosR [0], testPosR [1]] != null) {
						TMXTile testTile = obstacles.tempTiles [testPosR [0], testPosR [1]];
						// Any tile found by the right probe is visibly dimmed to alpha 0.1.
						testTile.alpha = .1f;
						if (testTile.x > enemy.x && testTile.y > enemy.y - enemy.height) {
								enemy.desiredPosition.x = testTile.x - testTile.width - (enemy.width / 2) - 4;
						}
				}
		}
	
		/// <summary>
		/// Runs only while the actor is on the ground. The array named rightSide probes column x-1
		/// and leftSide probes column x+1, both one row up. A hidden tile found there pushes the
		/// actor away and flags a wall, so the AI turns before a ledge.
		/// </summary>
		public void checkAndResolveHIDDENMapCollision (CRactor actor)
		{
		
				int[] actorpos = getActorGridposition (actor);
				int[] rightSide = {
						actorpos [0] - 1, 
						actorpos [1] - 1
				};
		
				int[] leftSide = {
						actorpos [0] + 1, 
						actorpos [1] - 1
				};
		
				if (actor.onGround) {
						if (rightSide [0] >= 0 && rightSide [1] >= 0 && rightSide [0] < hiddenWalls.tempTiles.GetLength (0) && rightSide [1] < hiddenWalls.tempTiles.GetLength (1) && hiddenWalls.tempTiles [rightSide [0], rightSide [1]] != null) {
								TMXTile theTile = hiddenWalls.tempTiles [rightSide [0], rightSide [1]];
								if (theTile.x > actor.x - actor.width / 2 - theTile.width / 2 - 1) {
										actor.desiredPosition.x = (theTile.x + theTile.width / 2) + actor.width / 2 + 1;
										actor.AIencounteredwall = true;
								}
				
				
						} else if (leftSide [0] >= 0 && leftSide [1] >= 0 && leftSide [0] < hiddenWalls.tempTiles.GetLength (0) && leftSide [1] < hiddenWalls.tempTiles.GetLength (1) && hiddenWalls.tempTiles [leftSide [0], leftSide [1]] != null) {
								TMXTile theTile = hiddenWalls.tempTiles [leftSide [0], leftSide [1]];
								if (theTile.x < actor.x + actor.width / 2 + theTile.width / 2 + 1) {
										actor.desiredPosition.x = (theTile.x - theTile.width / 2) - actor.width / 2 - 1;
										actor.AIencounteredwall = true;
								}
				
				
						}
				}
		
		
		
		
		}
	
		/// <summary>
		/// Uses desiredPosition, so collisions are judged against where the actor is about to move.
		/// For example, with mapHeight 320, the point (40, 120) gives column floor(32/16) = 2 and
		/// row floor((320-120+24)/16) = 14. Rows count downward from the top of the map.
		/// </summary>
		public int[] getActorGridposition (CRactor player)
		{
				int[] pos = new int[2];
		
				int gridX = (int)Mathf.Floor ((player.desiredPosition.x - 8) / 16);
		
				int gridY = (int)Mathf.Floor (((map.mapHeight) - player.desiredPosition.y + 16 + 8) / 16);
		
				pos [0] = gridX;
		
				pos [1] = gridY;
		
				return pos;
		
		}
	
		public int[] getGridPositionForVector (Vector2 v)
		{
				int[] pos = new int[2];
		
				int gridX = (int)Mathf.Floor ((v.x - 8) / 16);
		
				int gridY = (int)Mathf.Floor (((map.mapHeight) - v.y + 16 + 8) / 16);
		
				pos [0] = gridX;
		
				pos [1] = gridY;
		
				return pos;
		}
	
		/// <summary>
		/// Returns the point a fraction t of the way from p0 to p1. Equal points return p0
		/// directly, which avoids dividing by a zero distance.
		/// </summary>
		private Vector2 IntermediatePoint (Vector2 p0, Vector2 p1, float t)
		{
				Vector2 v = p1 - p0;
		
				float distance = v.magnitude;
		
				if (distance == 0.0f)
						return p0;
		
				Vector2 u_v = v / distance;
		
				return p0 + u_v * (distance * t);
		}
	
		/// <summary>
		/// The camera target leads the player by xspeed*32 (96 units at speed 3), is shifted 8
		/// units against the gun's facing when the gun shows, and is pulled 75% back toward the
		/// previous point. prevCameraPos then moves 15% toward the target on each call, which gives
		/// the smoothing.
		/// </summary>
		public void getCurrentCameraPos (crewPlayer player)
		{
				float gunMod = 0;
				if (player.getGun ().isVisible) {
						gunMod = (-8) * player.getSX ();
				}
				cameraPos = IntermediatePoint (new Vector2 (player.x + (player.xspeed * 32) + gunMod, player.y), prevCameraPos, .75f);
				// Keeps the target within three player widths plus half a screen of the player
				// horizontally.
				if (cameraPos.x > player.x + player.width * 3 + Futile.screen.halfWidth) {
						cameraPos.x = player.x + player.width * 3 + Futile.screen.halfWidth;
				} else if (cameraPos.x < player.x - player.width * 3 - Futile.screen.halfWidth + 8) {
						cameraPos.x = player.x - player.width * 3 - Futile.screen.halfWidth + 8;
				}
				if (prevCameraPos == Vector2.zero) {
						prevCameraPos = new Vector2 (player.x, player.y);
				
				}
				prevCameraPos = IntermediatePoint (prevCameraPos, cameraPos, .15f);
				// The map follows only while the smoothed x stays inside the scrollable range, so
				// it stops at both ends of the level.
				if (prevCameraPos.x > Futile.screen.halfWidth && prevCameraPos.x < map.mapWidth - Futile.screen.halfWidth - 8) {
						map.x = -Mathf.Floor (prevCameraPos.x);
						map.currentPos.x = -Mathf.Floor (prevCameraPos.x);
				}
				if (prevCameraPos.y > Futile.screen.halfHeight) {//bound to top of level)
						map.y = -Mathf.Floor (prevCameraPos.y) - 8;
						map.currentPos.y = map.y;
				}
				float YPosition = (map.mapHeight / 2 - Futile.screen.halfHeight);
				if (YPosition < 0) {
						YPosition = 0;
				}
				// Lower bound for map.y. For example, with mapHeight 800 and halfHeight 240,
				// YPosition is 160 and the map cannot go below -560.
				float ZERO = -(map.mapHeight / 2) - YPosition;
				if (map.y < ZERO) {
						map.y = ZERO;
						map.currentPos.y = ZERO;
						cameraPosCurrent.y = ZERO;
				}
				if (map.x > 0) {
						map.x = 0;
				}
		}
}
