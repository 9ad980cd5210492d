/*
 * Runs the on-planet level. generateLevel lays out a loaded PlanetMap, with its background,
 * parallax nodes and named tile layers, and drops the ship above it. Per-frame methods then update
 * special tiles, doors, ladders, resource nodes, NPCs, coins, dropped items and the camera. The
 * collision resolvers turn world positions into 16-unit grid cells and push an actor's
 * desiredPosition out of obstacle, hidden or TileData tiles, so callers such as updateNPCS and
 * updateCoinsandItems apply SetAtDesiredPosition afterward. Much shared state is reached through
 * PlanetManager.getLevel() and static managers, and several loops return early after changing the
 * list they walk. The camera methods and rattleLevel share prevCameraPos and cameraPos and move
 * area.map opposite to the view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//there will be a level for each planet to contain all the planets content *MOST IMPORTANT*
public class PlanetLevel : FContainer
{
    /// <summary>
    /// The level's PlanetMap. The constructor fills it with an empty map so it isn't null before
    /// generateLevel replaces it with the loaded one.
    /// </summary>
    public PlanetMap area;
    /// <summary>
    /// Set to this container's own x and y each time rattleLevel begins a new shake. The shake
    /// offsets themselves are applied to area.map.
    /// </summary>
    Vector2 originalPosition = new Vector2(0f, 0f);
    Vector2 cameraPos;
    /// <summary>
    /// Smoothed camera centre in map coordinates. Each camera method eases it 15% toward cameraPos
    /// and then resets it to the negated map position, so after a call it equals the view centre
    /// actually shown. Vector2.zero is treated as unset and replaced by the target before easing.
    /// </summary>
    public Vector2 prevCameraPos;//FOR ALTERNATIVE CAMERA STYLE MOVEMENT.
    public bool isLastLevel;

    /// <summary>
    /// MoveCamera compares the requested position with this; when the request lies within 1 unit of
    /// it, prevCameraPos snaps straight to the request.
    /// </summary>
    public Vector2 cameraPosCurrent;
    /// <summary>
    /// While true, centerCamera and OverrideCenterCamera keep following their target even after
    /// landing, and MoveCamera keeps the passed position instead of overwriting it with
    /// prevCameraPos.
    /// </summary>
    public bool isIntroCamera;
    /// <summary>
    /// Number of calls for which centerCamera and OverrideCenterCamera skip the
    /// mouse-near-screen-edge check. Each call made while it is positive uses up one unit instead
    /// of checking.
    /// </summary>
    public int avoidDefollow;

    /// <summary>
    /// Remaining shake steps. rattleLevel starts a new shake only when this is zero and no shake is
    /// running, so a second request during a shake is ignored.
    /// </summary>
    int rattleAmount;
    public bool isBeingRattled;
    /// <summary>
    /// Shake strength, set by setAndRattleLevel to 2.5 times the requested power. Divided by 5 and
    /// capped at 10, it gives the per-step offset in pixels.
    /// </summary>
    float rattlePower;

    Vector2 lastMapCheck;
    
    /// <summary>
    /// Recreated empty by generateLevel, so each generated level starts with its own list.
    /// </summary>
    public List<ResourceNode> hiddenNodes;

    /// <summary>
    /// Raised by objective special tiles, objective resource nodes and objective data items. Only
    /// the data-item path stops at objectiveMax and then reports the planet complete.
    /// </summary>
    public int objectiveCurrent;
    /// <summary>
    /// Copied from area.maxObjective when the area has an objective; hasObjectives tests whether it
    /// is above zero.
    /// </summary>
    public int objectiveMax;

    /// <summary>
    /// Countdown and state marker for LastLevelUpdates. At -999 nothing happens. A positive value
    /// counts down, and once it is zero or below the reinforcement fleet spawns and the value
    /// becomes 999, so that happens once. The value -1986 skips the whole block.
    /// </summary>
    public float lastLevelCounter = -999f;
    /// <summary>
    /// Save string of the last item generateRandomItemsAtPos produced, used to refuse an immediate
    /// repeat of the same item.
    /// </summary>
    public string lastItem = "";

    /// <summary>
    /// Set false by initilizeLevelObjects when level objects are generated.
    /// </summary>
    public bool finishedOffObjective = true;

    /// <summary>
    /// Set true at the end of every camera method that actually repositions the map.
    /// </summary>
    public bool movedTheCamera = false;

    /// <summary>
    /// Starts with a placeholder PlanetMap; the real map is supplied to generateLevel.
    /// </summary>
    public PlanetLevel()
    {
        area = new PlanetMap();
    }

    /// <summary>
    /// Builds the level from a map and places the ship in it. The order matters: the map loads
    /// first, then the background and parallax nodes are added to this container and the map is
    /// added after them. Next the ship moves into the map above its top edge and the named TMX
    /// layers are bound to the area. Only then are level objects generated and the ship placed over
    /// the drop point.
    /// </summary>
    public void generateLevel(PlanetMap mapp, Ship ship)
    {
        // Loading must come first, because everything below reads mapWidth, mapHeight, Layers and
        // the background string.
        mapp.loadMap();

        hiddenNodes = new List<ResourceNode>();

        // With z-sorting on, this container's children draw in sortZ order; the level sits at 1
        // and the ship at 0.
        sortZ = 1f;
        shouldSortByZ = true;

        area = mapp;

        // Ship sorted at 0 so it draws relative to other map children by sortZ.
        ship.sortZ = 0;

        //GENERATE MAP POSITION

        area.map.x = (-Futile.screen.halfWidth + (area.map.mapWidth / 2f)) ;

        // The map's x, set just above, is -halfWidth + mapWidth/2; for example halfWidth 480 and
        // mapWidth 1600 give 320. Its y starts at -(mapHeight/2) - 8 and the check below lowers it
        // to at most -halfHeight - 8. For example mapHeight 400 and halfHeight 270 give -208,
        // which is above -278 and so becomes -278.
        area.map.y = (-(area.map.mapHeight / 2f) - 8f);

        if (area.map.y > -Futile.screen.halfHeight - 8f)
        {
            area.map.y = -Futile.screen.halfHeight - 8f;
        }

        //MATERIALIZE, BACKGROUND ELEMENTS

        backgroundsprite = new FSprite(mapp.backgroundstring);

        // The background sprite is added before the parallax nodes so that MoveToBack below can
        // put it behind all of them.
        AddChild(backgroundsprite);

        // Parallax nodes are loaded into this container, not into the map, so they stay outside
        // the map's own child list.
        mapp.parallaxLayers.loadAllNodes(this);

        // Puts the background behind every parallax node that was just added.
        backgroundsprite.MoveToBack();

        //RUN NODES BEFORE SHIP, MAP CLOUDS BEHIND SHIP         MUST BE AFTER ADD CHILD BECAUSE IT USES CONTAINER

        AddChild(area.map);

        // Detaches the ship from whatever held it before, so it can be re-parented into the map.
        ship.RemoveFromContainer();

        // Horizontally centred on the map until initilizeLevelObjects supplies a drop point.
        ship.x = area.map.mapWidth / 2f;

        // Puts the ship above the map's top by a full screen height plus half its own height. For
        // example mapHeight 640, screen height 540 and ship height 100 give y = 1230.
        ship.y = area.map.mapHeight + Futile.screen.height + ship.height / 2f;

        area.map.AddChild(ship);

        //BUILD THE TMX CONTAINERS

        foreach (TMXLayer t in area.map.Layers)
        {
            
            // Layers are matched by exact name. A map without one of these names leaves that area
            // field unchanged. "obstacles" is tested with its own if, outside the else-if chain
            // that follows.
            if (t.name == "obstacles")
            {
                area.obstacles = t;
            }
            if (t.name == "obstacles2")
            {
                area.obstacles2 = t;
            }
            else if (t.name == "hazards")
            {
                area.hazards = t;
            }
            else if (t.name == "background")
            {
                area.background = t;
            }
            else if (t.name == "hidden")
            {
                // Tiles of the hidden layer are made invisible but stay bound to area.hidden,
                // which checkAndResolveHIDDENMapCollision still uses to block actors.
                area.hidden = t;
                foreach (TMXTile m in t.tiles)
                {
                    m.isVisible = false;
                }
            }
        }

        // Runs only after the layer fields are bound; the drop point read just below is taken
        // after it.
        initilizeLevelObjects();

        // Places the ship at the drop point's x minus half its bounding-box width, then sends it
        // behind the map's other children.
        ship.x = area.dropPoint.x - ship.boundingBox().width / 2f;
        ship.MoveToBack();
    }

    /// <summary>
    /// Returns true at the first obstacle tile whose gotLineIntersection reports a crossing of the
    /// start-end segment, and false when none does. Each door is passed the same segment first, but
    /// only obstacle tiles decide the result.
    /// </summary>
    public bool hasWallBetweenPoints(Vector2 start, Vector2 end)
    {

        float dist = Vector2.Dot(start, end);
        if (area.doors != null)
        {
            foreach (ShipDoor d in area.doors)
            {
                d.gotLineIntersection(start, end);
            }
        }
        //plus some obvious optimizing
        for (int i = 0; i < area.obstacles.tiles.Count; i++)
        {
            // A tile is tested only when at least one endpoint lies within dist of it; tiles with
            // both endpoints farther away are skipped without the intersection test.
            float aDist = Vector2.Distance(start, area.obstacles.tiles[i].GetPosition());
            float bDist = Vector2.Distance(end, area.obstacles.tiles[i].GetPosition());

            if (aDist > dist && bDist > dist)//neither point is closer than the distance, no point in checking
            {
                continue;
            }

            if (area.obstacles.tiles[i].gotLineIntersection(start, end))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when v lies inside a screen-sized rectangle centred on the negated map position, which
    /// is where the camera puts the view centre. Edges count as inside. Callers use it to quiet
    /// sounds and to skip air-stream updates off screen.
    /// </summary>
    public bool isPositionWithinCamera(Vector2 v)
    {
        // Reads the current level through PlanetManager rather than this instance's area, so it
        // reflects whichever level the manager holds.
        Vector2 cameraBoundsLeft = new Vector2(-PlanetManager.getLevel().area.map.x, -PlanetManager.getLevel().area.map.y);

        if (v.x > cameraBoundsLeft.x + Futile.screen.halfWidth || v.x < cameraBoundsLeft.x - Futile.screen.halfWidth
            || v.y > cameraBoundsLeft.y + Futile.screen.halfHeight || v.y < cameraBoundsLeft.y - Futile.screen.halfHeight)
        {
            return false;
        }
        return true;
    }
    
    //get resource node by id
    public ResourceNode getResourceById(string id)
    {

        for (int i = 0; i < area.resources.Count; i++)
        {
            if (area.resources[i].id == id)
            {
                return area.resources[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first resource node whose bounding box contains v, or null. The door code uses
    /// it to find the node at the end of a crewman's path.
    /// </summary>
    public ResourceNode getResourceByPOS(Vector2 v)
    {
        for (int i = 0; i < area.resources.Count; i++)
        {
            if (area.resources[i].boundingBox().Contains(v))
            {
                return area.resources[i];
            }
        }
        return null;
    }
    
    /// <summary>
    /// Generates the area's game objects and reloads the objective target. objectiveMax keeps its
    /// previous value when the area has no objective.
    /// </summary>
    public void initilizeLevelObjects()
    {

        area.generateGameObjects();

        if (area.hasObjective)
        {
            objectiveMax = area.maxObjective;
        }

        // Marks the objective as not yet finished for the newly generated objects.
        finishedOffObjective = false;
    }

    /// <summary>
    /// Shakes the level with a fixed power of 2 when v lies strictly inside the current view,
    /// whatever dmg is passed.
    /// </summary>
    public void shakeScreenFiringGun(Vector2 v, float dmg)
    { 
        if (dmg > 0 && dmg < 2)
        {
            dmg = 2f;
        }

        // The view centre is the negated map position, the same rule isPositionWithinCamera uses,
        // but the edges here are exclusive.
        Vector2 cameraBoundsLeft = new Vector2(-area.map.x, -area.map.y);

        if (v.x < cameraBoundsLeft.x + Futile.screen.halfWidth && v.x > cameraBoundsLeft.x - Futile.screen.halfWidth
            && v.y < cameraBoundsLeft.y + Futile.screen.halfHeight && v.y > cameraBoundsLeft.y - Futile.screen.halfHeight)
        {
            // Power 2 becomes rattlePower 5 in setAndRattleLevel, which gives a 5-step shake of 1
            // pixel per step.
            setAndRattleLevel(2f);
        }
    }

    /// <summary>
    /// True when the level has at least one objective to collect.
    /// </summary>
    public bool hasObjectives()
    {
        if (objectiveMax > 0)
        {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Damages the player once when a hazard tile sits in the grid cell under a sample point and
    /// lies within 15 units of the player. Does nothing while the player is already hurt or when
    /// the map has no "hazards" layer.
    /// </summary>
    public void CheckPlayerAgainstHazards(Crewmen player)
    {
        if (player.hurt || area.hazards == null)
        {
            return;
        }

        // Samples 8 units right of and above the player's position before converting to a grid
        // cell.
        Vector2 pos = new Vector2(player.x + 8, player.y + 8);

        int[] gridPost = getGridPositionForVector(pos);

        // Giants are sampled 16 units below their feet instead, because their centre is too high
        // to land in the hazard's cell.
        if (player.isGiant())
        {
            gridPost = getGridPositionForVector(new Vector2(player.x, player.y - player.height / 2f - 16f));
        }

        // The cell is bounds-checked against tempTiles before indexing, so sample points off the
        // map are ignored.
        if (area.hazards.tempTiles != null && gridPost[0] >= 0 && gridPost[0] < area.hazards.tempTiles.GetLength(0)
            && gridPost[1] >= 0 && gridPost[1] < area.hazards.tempTiles.GetLength(1)
            && area.hazards.tempTiles[gridPost[0], gridPost[1]] != null && Vector2.Distance(area.hazards.tempTiles[gridPost[0], gridPost[1]].GetPosition(), player.GetPosition()) <= 15f)
        {
            // Hit and knockback come from the hazard's x at 16 units below the player, so the
            // player is pushed away sideways and upward from the tile. Damage is 1 and knockback
            // 6.
            player.gotHit(1, new Vector2(area.hazards.tempTiles[gridPost[0], gridPost[1]].x, player.y - 16f));
            player.addKnockBack(new Vector2(area.hazards.tempTiles[gridPost[0], gridPost[1]].x, player.y - 16f), 6f);
            SpecialFX.generateSmokePuff(player.GetPosition(), player.GetPosition(), 0.1f, area.map, 0f, 0f, null);
        }
    }

    //special doodads
    public void updateSpecialtiles()
    {

        // Per-frame update of special tiles and doors. The whole pass is skipped when
        // PlanetEnemyManager.OkToTUpdate is false.
        if (!PlanetEnemyManager.OkToTUpdate())
        {
            return;
        }


        // Parallax layers follow the floored, negated map position, so they track the camera to
        // whole pixels. They freeze during a tactical pause.
        if (!PauseManager.tacticalPause)
        {
            // Both x and y are floored before negating, which matches how the camera methods floor
            // the map position.
            area.parallaxLayers.updateAll(new Vector2(-Mathf.Floor(area.map.x), -Mathf.Floor(area.map.y)), area.map);
        }

        // Walks the tile list by index and returns as soon as it adds or removes a tile. The loop
        // never continues over a changed list, and the rest of the tiles and the whole door loop
        // wait for the next call.
        for (int i = 0; i < area.getSpecialTiles().Count; i++)
        {
            area.getSpecialTiles()[i].update();

            specialTile t = area.getSpecialTiles()[i];

            // Air emitters have any lift value cleared here, so checkPlayerAgainstSpecialTiles
            // applies no lift from them. Their stream animates only while on screen.
            if (t.isAirEmitter)
            {
                if (t.addY != 0f)
                {
                    t.addY = 0f;
                }
                if (isPositionWithinCamera(t.GetPosition()))
                {
                    t.UpdateStream();
                }
            }

            // A dripper that isn't harmful spawns a falling copy of itself each time its cooldown
            // completes. A harmful one, such as that copy, falls until it lands on an obstacle
            // tile.
            if (t.isDripper)
            {

                if (!t.pleaseHurt)
                {
                    // After the cooldown resets, a dust effect plays at the tile and a new boulder
                    // tile carrying the other sprite is added at the same spot and sort order.
                    if (t.cooldownComplete())
                    {
                        t.resetCooldown();
                        FXObject newEffect = new FXObject();
                        newEffect.callWallDust();
                        newEffect.x = t.x;
                        newEffect.y = t.y;
                        area.map.AddChild(newEffect);
                        SpecialFX.runSpecialEffect(newEffect);

                        // The copy stays a dripper, so on later passes it runs the falling branch
                        // below rather than spawning more copies.
                        specialTile newTile = new specialTile();
                        newTile.setAsBoulder();
                        newTile.isDripper = true;
                        newTile.setSprite(t.otherSprite);
                        newTile.x = newEffect.x;
                        newTile.y = newEffect.y;
                        t.container.AddChild(newTile);
                        newTile.sortZ = t.sortZ;
                        area.getSpecialTiles().Add(newTile);
                        // The tile list just grew, so the pass ends here.
                        return;
                    }
                }
                else
                {
                    // Moves the boulder down, then asks the map for the obstacle tile at its
                    // position. The boulder is marked done only when their bounding boxes overlap;
                    // the removal check below deletes it on a later pass.
                    t.drop();
                    // The lookup may return null when no obstacle tile sits at that position.
                    if (area.map.getATileFromVector2(t.GetPosition(), area.obstacles) != null)
                    {
                        if (t.boundingBox().CheckIntersect(area.map.getATileFromVector2(t.GetPosition(), area.obstacles).boundingBox()))
                        {
                            // Puff drifts from the boulder's centre toward 16 units above it.
                            SpecialFX.generateSmokePuff(t.GetPosition(), new Vector2(t.x, t.y + 16), 0.1f, area.map, 0f, 0f, null);
                            t.done = true;
                        }
                    }
                }
            }

            // Smokers emit every pass regardless of type.
            if (t.smoker)
            {
                t.smoke();
            }

            // Done tiles, whether landed boulders or tiles finished elsewhere, are removed here.
            // The pass then ends because the list changed.
            if (area.getSpecialTiles()[i].done)
            {
                area.removeSpecialTile(area.getSpecialTiles()[i]);
                return;
            }

            // Removes a tile once its top has dropped below y = -8; for a 32-unit-tall tile that
            // is when y falls under -24.
            if (t.y < -8f - t.height / 2f)
            {
                area.removeSpecialTile(t);
                return;
            }
            
            // A fired gun tile advances its bullet each pass. Hit testing against players happens
            // in checkPlayerAgainstSpecialTiles.
            if (area.getSpecialTiles()[i].shootsGun)
            {
                if (area.getSpecialTiles()[i].fired)
                {
                    area.getSpecialTiles()[i].updateBullet();
                }
            }
           
            // Hover info applies only to tiles that are on the display list, aren't ladders,
            // aren't marked noINfo and aren't the drop point.
            if (area.getSpecialTiles()[i].container != null)
            {
                if (!area.getSpecialTiles()[i].isLadder && !area.getSpecialTiles()[i].noINfo)
                {
                    if (area.getSpecialTiles()[i].tmxobject == null || !area.getSpecialTiles()[i].tmxobject.type.Equals("droppoint"))
                    {
                        //if has a sprite and isnt cleared fog, add in hover option for info
                        if (!area.getSpecialTiles()[i].getSpriteString().Equals("") && !area.getSpecialTiles()[i].clearsFog)
                        {
                            // The mouse is converted into the tile's container coordinates so it
                            // can be compared with the tile's bounding box.
                            if (area.getSpecialTiles()[i].boundingBox().Contains(area.getSpecialTiles()[i].container.GetLocalMousePosition()))
                            {
                                // Event-creating tiles skip the attention cursor and the
                                // interaction hint.
                                if (!area.getSpecialTiles()[i].createEvent)
                                {
                                    if (CrewmenManager.hasSelectedACrewman())
                                    {
                                        if (area.getSpecialTiles()[i].canInteract)
                                        {
                                            // With a crewman selected, a hovered interactive tile
                                            // has its counter raised to at least 2. A counter of 0
                                            // becomes 2 and 1 becomes 3, and higher values are
                                            // left alone.
                                            if (area.getSpecialTiles()[i].counter < 2)
                                            {
                                                area.getSpecialTiles()[i].counter += 2;
                                            }
                                        }
                                    }

                                    // Shows the attention cursor while the mouse is over the tile.
                                    MouseManager.attentionCursor();
                                }

                                //info
                                if (Input.GetMouseButtonUp(0))
                                {
                                    // Releasing the left button over the tile shows its descriptor
                                    // in the HUD, unless the descriptor is empty.
                                    if (!area.getSpecialTiles()[i].descriptor.Equals(""))
                                    {
                                        TextAlertManager.newHUDdetailstring(area.getSpecialTiles()[i].descriptor);
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }

        // Every door updates each pass; this loop is reached only when no tile changed the list
        // above.
        foreach (ShipDoor d in area.doors)
        {
            d.update();
            if (d.locked)
            {
                if (d.unlocksOnPL)
                {
                    // A locked door that unlocks on planet level opens as soon as the level of its
                    // planet equals plUnlock. An exact match is required, so a level past the
                    // trigger doesn't unlock it.
                    if (StatsAndModiferManager.getPlanetZoneLevel(d.planet).Equals(d.plUnlock))
                    {
                        d.unlockit();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Resolves one crewman against every special tile: station use, right-click targeting, charge
    /// and gun tiles, air lift, crumbling roofs, interactive tiles, platforms and damaging tiles.
    /// Many branches return from the whole method after acting, so the remaining tiles are skipped
    /// that frame.
    /// </summary>
    public void checkPlayerAgainstSpecialTiles(Crewmen player)
    {
        // Cleared on every call. Only a platform below can set it again, and
        // checkAndResolveMapCollision leaves onGround alone while it is set, so this should run
        // first in a frame for platform standing to survive.
        player.overrideOnGround = false;

        for (int i = 0; i < area.getSpecialTiles().Count; i++)
        {
            // With fog of war on, tiles under fully opaque fog are skipped, so the player can't
            // use or collide with what it can't see. Fog-clearing tiles are always processed.
            if (PlanetManager.getLevel().area.usesFoW)
            {
                if (!area.getSpecialTiles()[i].clearsFog)
                {
                    // The map's grid result is turned into a fog index: the row is flipped against
                    // columnLength and shifted by 1, and the column is shifted by 2. For example
                    // columnLength 40, row 10 and column 5 give fog cell [7, 31].
                    int[] gridPos = PlanetManager.getLevel().area.map.getGridPositionForVector(area.getSpecialTiles()[i].GetPosition());
                    gridPos[1] = (PlanetManager.getLevel().area.map.columnLength - gridPos[1]);
                    gridPos[1] = gridPos[1] + 1;
                    gridPos[0] = gridPos[0]+2;
                    //checking for fog
                    if (gridPos[0] >= 0 && gridPos[1] >= 0
                        && gridPos[0] < PlanetManager.getLevel().area.fogOfWar.GetLength(0)
                        && gridPos[1] < PlanetManager.getLevel().area.fogOfWar.GetLength(1)
                        && PlanetManager.getLevel().area.fogOfWar[gridPos[0], gridPos[1]] != null
                        && PlanetManager.getLevel().area.fogOfWar[gridPos[0], gridPos[1]].alpha >= 1f)
                    {
                        // Alpha 1 or more means fully opaque fog at that cell.
                        continue;
                    }
                }
            }

            specialTile t = area.getSpecialTiles()[i];

            // When this player already uses this tile as a station, that decides the frame. The
            // station is released if the player picked another target or started moving, and the
            // method returns either way.
            if (t.inUse && player.id.Equals(t.user))
            {
                if (!player.itemToUse.Equals(t.id) || player.isMoving)
                {
                    t.OffUse();
                }
                // Returns whether or not the station was released, so a player at a station
                // processes no other tiles this frame.
                return;
            }

            // Use starts once the targeted tile is free and the player's centre is within half the
            // tile's width of the tile's centre.
            if (t.cuesUseAnimation)
            {
                if (!t.inUse && player.itemToUse.Equals(t.id))
                {
                    // For example a 32-wide station starts when the player is closer than 16
                    // units.
                    if (Vector2.Distance(t.GetPosition(), player.GetPosition()) < t.width / 2f)
                    {
                        // Clears every movement, AI, path and temporary sprite state so nothing
                        // pulls the player away during use.
                        player.stopAll();
                        player.clearUsing();
                        player.clearAI();
                        player.clearPath();
                        if (player.pathsprite != null)
                        {
                            player.pathsprite.RemoveFromContainer();
                            player.pathsprite = null;
                        }
                        player.clearTempSprites();
              
                        // Only x is pinned to the station; y is left to normal collision.
                        player.desiredPosition.x = t.x;

                        // Tile and player record each other, which the branch above relies on to
                        // detect the end of use.
                        t.inUse = true;
                        player.inUse = true;
                        player.isUsingStation = true;

                        player.itemToUse = t.id;
                        t.user = player.id;

                        t.Use();
                        return;
                    }

                }
            }

            //right click to hightlight for itemToUse

            if (!t.touchToActivate)
            {
                // Right-clicking a tile while this player is selected makes it the player's
                // target. The flash and select effect only mark the choice; the actual use happens
                // in the branches above once the player arrives.
                if (player.isSelected)
                {
                    if (Input.GetMouseButtonUp(1))
                    {
                        if (t.container != null)
                        {
                            // Mouse converted into the tile's container space before the
                            // bounding-box test.
                            if (t.boundingBox().Contains(t.container.GetLocalMousePosition()))
                            {
                                player.clearUsing();
                                player.clearAI();

                                // Setting itemToUse after clearUsing, since clearing would
                                // otherwise erase the new target.
                                player.itemToUse = t.id;

                                FXObject selectedEffectObject = new FXObject();
                                selectedEffectObject.CallSelectUse();

                                t.AddChild(selectedEffectObject);
                                SpecialFX.runSpecialEffect(selectedEffectObject);
                                
                                // Marks the right click as consumed for MouseManager.
                                MouseManager.registerRightUsed();

                                SpecialFX.FlashObject(t,HexToColor(DBblue()),2f);
                            }
                        }
                    }
                }
            }

            // A charge tile switched on by interaction calls charging() every frame until its
            // colour reaches pure red, then explodes once.
            if (t.chargeExplode)
            {
                if (t.go)
                {
                    if (t.currentColor() == Color.red)
                    {
                        CRSoundManager.playSoundEffect("explode");

                        // Blast radius is half height times half width, so a 32 by 32 tile reaches
                        // 256 units.
                        float distance = (t.height / 2f) * (t.width / 2f);

                        foreach (Crewmen c in CrewmenManager.getAllCrewmen())
                        {
                            // Only crew in the same container as the tile are considered, which
                            // keeps crew inside ships unaffected.
                            if (c.container == t.container)
                            {
                                if (Vector2.Distance(c.GetPosition(), t.GetPosition()) < distance)
                                {
                                    // Each crewman inside the radius takes 10 damage and 10
                                    // knockback away from the tile.
                                    c.gotHit(10, t.GetPosition());
                                    c.addKnockBack(t.GetPosition(), 10);
                                }
                            }
                        }

                        FXObject e = new FXObject();
                        e.callSmallExplode();
                        e.x = t.x;
                        e.y = t.y;
                        area.map.AddChild(e);
                        SpecialFX.runSpecialEffect(e);
                        SpecialFX.generateExplosions(t.GetPosition(), area.map, 5f, t.width);

                        t.RemoveAllChildren();
                        t.RemoveFromContainer();
                        area.removeSpecialTile(t);

                        // Power 10 becomes rattlePower 25, a 25-step shake of 5 pixels per step.
                        setAndRattleLevel(10f);
                        return;
                    }
                    else
                    {
                        t.charging();
                    }
                }
            }

            // A fired, unfinished bullet that enters this player's bounding box explodes there, is
            // removed and deals 2 damage. When the tile is done, the next call removes the bullet
            // and the tile.
            if (t.shootsGun)
            {
                if (t.fired)
                {
                    if (!t.done)
                    {
                        if (player.boundingBox().Contains(t.bullet.GetPosition()))
                        {
                            FXObject smallExplode = new FXObject();

                            // Range(0, 10) yields 0 to 9, so values 6 to 9 pick the small
                            // explosion (40%) and 0 to 5 the tiny one (60%).
                            if (UnityEngine.Random.Range(0, 10) > 5)
                            {
                                smallExplode.callSmallExplode();
                            }
                            else
                            {
                                smallExplode.callTinyExplode();
                            }
                            smallExplode.setAlpha(1f);
                            // The explosion is shown only when the bullet is still on a container;
                            // damage applies either way.
                            if (t.bullet.container != null)
                            {
                                t.bullet.container.AddChild(smallExplode);
                                smallExplode.x = t.bullet.x;
                                smallExplode.y = t.bullet.y;
                                SpecialFX.runSpecialEffect(smallExplode);
                            }
                            // Marks both tile and bullet done, so the next call takes the cleanup
                            // branch below.
                            t.done = true;
                            t.bullet.RemoveFromContainer();
                            t.bullet.RemoveAllChildren();
                            t.bullet.done = true;

                            // Damage and knockback come from the bullet's position captured after
                            // removal; only its coordinates are read.
                            player.gotHit(2f, t.bullet.GetPosition());
                            player.addKnockBack(t.bullet.GetPosition(), 2f);
                        }
                    }
                    else
                    {
                        // Cleanup for a finished gun tile; the list changed, so the method
                        // returns.
                        t.bullet.RemoveFromContainer();
                        t.bullet.RemoveAllChildren();
                        area.removeSpecialTile(t);
                        t.hideSelector();
                        return;
                    }
                }
            }

            // Upward lift: a player within 16 units horizontally and between the tile's y and 32
            // units above it gains addY of upward speed on each call.
            if (t.addY != 0f)
            {
                // Only positive lift is applied; negative addY values do nothing here.
                float xPos = Mathf.Abs(player.x - t.x);

                if (t.addY > 0f)
                {
                    if (xPos < 16f)
                    {
                        if (player.y > t.y)
                        {
                            if (player.y < t.y + 32f)
                            {
                                // Added every frame the player stays in the column, so speed
                                // builds up while inside it.
                                player.yspeed += t.addY;
                            }
                        }
                    }
                }
            }

            // Everything below runs only for tiles within one screen width and about one screen
            // height of the player, which keeps far-off tiles out of the per-frame checks.
            if (t.x > player.x - Futile.screen.width && t.x < player.x + Futile.screen.width 
                && t.y > player.y - Futile.screen.height - 2
                && t.y < player.y + Futile.screen.height + 2)
            {
                // A crumbling roof first waits for a player beneath it. It then turns into a
                // boulder, and from then on it falls until it hits an obstacle tile and is
                // removed.
                if (t.isCrumbleRoof)//on collision send the effect, and swith to boulder
                {
                    if (!t.pleaseHurt)
                    {
                        // The player counts as beneath when within 24 units horizontally and below
                        // the tile.
                        float pposx = Mathf.Abs(t.x - player.x);
                        if (t.y > player.y)
                        {
                            if (pposx <= 24f)
                            {
                                // Triggers when getTileDistanceForVector2, scaled by 16 units per
                                // tile, is no more than the vertical gap between roof and player.
                                if ((area.map.getTileDistanceForVector2(t.GetPosition(), area.obstacles,null,null) * 16) <= Mathf.Abs(t.y - player.y))
                                {
                                    FXObject newEffect = new FXObject();
                                    newEffect.callWallDust();
                                    newEffect.x = t.x;
                                    newEffect.y = t.y;
                                    area.map.AddChild(newEffect);
                                    SpecialFX.runSpecialEffect(newEffect);
                                    CRSoundManager.playSoundEffect("crumble");
                                    SpecialFX.generateExplosions(new Vector2(newEffect.x, newEffect.y), area.map, 0f, 12f);

                                    // setAsBoulder switches the tile into the falling branch below
                                    // on later calls.
                                    t.setAsBoulder();
                                }
                            }
                        }
                    }
                    else//drop and test for collision with map
                    {
                        // Falls, then checks each obstacle tile's box for the boulder's centre; on
                        // the first hit it explodes and is removed.
                        t.drop();

                        // Walks all obstacle tiles, not just nearby ones, so cost grows with map
                        // size.
                        foreach (TMXTile o in area.obstacles.tiles)
                        {
                            if (o.boundingBox().Contains(t.GetPosition()))
                            {
                                FXObject newEffect = new FXObject();
                                newEffect.callMediumExplode();
                                newEffect.x = t.x;
                                newEffect.y = t.y;
                                area.map.AddChild(newEffect);
                                SpecialFX.runSpecialEffect(newEffect);
                                t.RemoveAllChildren();
                                t.RemoveFromContainer();
                                area.removeSpecialTile(t);
                                return;
                            }
                        }
                    }
                }


                //handling can interact for station updates and such
                if (t.canInteract)
                {
                    // A tile flagged needsPL is usable only when its planet's zone level equals
                    // the tile's amount; otherwise it moves on to the next tile.
                    if (t.needsPL)//current xu specific shop event
                    {
                        if (!StatsAndModiferManager.getPlanetZoneLevel(t.planet).Equals(t.amount))
                        {
                            continue;
                        }
                    }
                    // Interaction needs the player's box to overlap the tile's box.
                    if (t.boundingBox().CheckIntersect(player.boundingBox()))
                    {
                        // The player's current target decides whether this tile fires, unless the
                        // tile is touch-activated, in which case overlap alone is enough.
                        string useString = player.itemToUse;
                        if(t.touchToActivate)
                        {
                            useString = t.id;
                        }


                        // The branches below run in order. Some end the method after removing the
                        // tile, and the others can combine in one call.
                        if (useString.Equals(t.id))
                        {
                            // Stops the player and opens the Pachinko display in the map's
                            // container; the method returns straight away.
                            if (t.callsPanchinko)
                            {
                                player.itemToUse = "";
                                player.stopAll();
                                player.clearPath();
                                player.clearAI();
                                player.clearTempSprites();

                                Pachinko.Display(area.map.container);
                                return;
                            }
                            // Event tiles fire their event by id only once the ship has landed,
                            // and are then removed.
                            if(t.createEvent)
                            {
                                if(PlanetManager.getInstance().landed)
                                {
                                    EventsManager.GenerateAndRunEventByString(t.id);
                                    area.removeSpecialTile(t);
                                    return;
                                }
                            }
                            // While the player stands on a fog-clearing tile, fog around it is
                            // lifted each frame and the tile's cooldown drains. The tile is
                            // removed once the cooldown reaches zero.
                            if (t.clearsFog)
                            {
                                int[] gridPos = PlanetManager.getLevel().area.map.getGridPositionForVector(t.GetPosition());

                                // The row is flipped against the fog grid's height. The column
                                // moves right by half the tile's width in tiles plus 2; a 64-wide
                                // tile shifts it by 4.
                                gridPos[1] = (area.fogOfWar.GetLength(1) - gridPos[1]);
                                gridPos[0] = gridPos[0] + (int)(t.width / 16f / 2f)+2;

                                // Radius arguments are width and height divided by 8. Width is
                                // cast to int before dividing, so a 60-wide tile gives 7.
                                area.UpdateTilesForDistance(gridPos, (int)t.width / 8,(int)(t.height / 8f));


                                // Scaled by modspeed and frame time, so the drain follows real
                                // time: at modspeed 1 a cooldown of 1 lasts 10 seconds.
                                t.cooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
                                if (t.cooldown <= 0f)
                                {
                                    area.removeSpecialTile(t);
                                    return;
                                }
                            }
                            // Counts toward objectiveCurrent with no cap at objectiveMax.
                            if (t.isObjective)
                            {
                                objectiveCurrent++;
                            }
                            // Coin tiles scatter coins and one random loot item at their position
                            // and are removed.
                            if (t.explodesCoins)
                            {
                                for (int coinIndex = 0; coinIndex < t.amount; coinIndex++)
                                {
                                    generateCoinsAtPos(t.GetPosition(),t.amount,3);
                                }
                                generateRandomItemsAtPos(t.GetPosition());
                                t.RemoveAllChildren();
                                t.RemoveFromContainer();
                                area.removeSpecialTile(t);
                                return;
                            }
                            // Overlap starts the charge sequence handled at the top of the loop,
                            // and disables further interaction.
                            if (t.chargeExplode)
                            {
                                t.go = true;
                                t.canInteract = false;
                            }

                            // Finds the first tile whose id equals this tile's itemToUse and
                            // activates it, then removes this tile. With no match nothing happens
                            // and the tile stays.
                            if (t.activatesSomething)
                            {
                                foreach (specialTile n in area.getSpecialTiles())
                                {
                                    if (n.id == t.itemToUse)
                                    {
                                        n.activate();
                                        t.hideSelector();
                                        area.removeSpecialTile(t);
                                        return;
                                    }
                                }
                            }



                            // Flips the tile between harmful and harmless on each call that
                            // reaches here.
                            if (t.switchesDamage)
                            {
                                if (!t.pleaseHurt)
                                {
                                    t.pleaseHurt = true;
                                }
                                else
                                {
                                    t.pleaseHurt = false;
                                }
                            }

                            if (t.adds)
                            {
                                t.addExtraSprites();
                            }

                            // Turns the tile into a crumbling roof 16 units higher using its other
                            // sprite. canInteract goes false and the flag is cleared, so this
                            // happens once.
                            if (t.changesToCrumbleRoof)
                            {
                                t.RemoveAllChildren();
                                t.y += 16f;
                                t.canInteract = false;
                                t.changesToCrumbleRoof = false;
                                t.dropSpeed = 0f;
                                t.setAsCrumblingRoof(t.otherSprite);
                            }

                            // On touch the tile explodes, plays the sound and damages only this
                            // player, then removes itself.
                            if (t.explodes)
                            {
                                CRSoundManager.playSoundEffect("explode");

                                // Radius is height times width, so a 16 by 16 tile reaches 256
                                // units.
                                float distance = (t.height * t.width);

                                // Player inside the radius takes 4 damage with no knockback.
                                if (Vector2.Distance(player.GetPosition(), t.GetPosition()) < distance)
                                {
                                    player.gotHit(4, t.GetPosition());
                                }

                                FXObject e = new FXObject();
                                e.callLargeMissleExplodeSPACE();
                                e.x = t.x;
                                e.y = t.y;
                                area.map.AddChild(e);
                                SpecialFX.runSpecialEffect(e);
                                SpecialFX.generateExplosions(t.GetPosition(), area.map, 5f, t.width);

                                t.RemoveAllChildren();
                                t.RemoveFromContainer();
                                area.removeSpecialTile(t);

                                return;
                            }


                            // Unlocks the door whose id equals the tile's itemToUse; when several
                            // match, the last in the list wins. The flag is then cleared, so the
                            // tile affects a door only once.
                            if (t.effectsDoor)
                            {
                                ShipDoor d = null;

                                if(area.doors != null)
                                {
                                    foreach(ShipDoor a in area.doors)
                                    {
                                        if(a.id == t.itemToUse)
                                        {
                                            d = a;
                                        }
                                    }
                                }


                                if (d != null)
                                {
                                    if (d.locked)
                                    {
                                        d.unlockit();
                                    }
                                }


                                t.effectsDoor = false;
                            }
                            
                        }
                    }
                }
                else
                {//platforms
                    
                    // Non-interactive platforms act as one-way floors plus side and head blockers.
                    // The player lands on one only while falling or still, and only when
                    // horizontally within the platform's half width plus 1.
                    if (t.isPlatform)
                    {
                        //if the X is greater than both X sides of platform, stop.(on platform)
                        if (t.x > player.x - t.width / 2f - 1)
                        {
                            if (t.x < player.x + t.width / 2f + 1)
                            {
                                // A rising player skips landing; the ceiling check further down
                                // handles upward movement.
                                if (player.yspeed <= 0f)//downwards checking
                                { 
                                // The player must be within 2 units of resting on the platform
                                // top, measured from desiredPosition, and the platform must be
                                // below the player's centre.
                                if (t.y > player.desiredPosition.y - t.height / 2f - player.height / 2f - 2)//player is on the same level
                                {
                                    if (t.y < player.y)
                                    {
                                        // overrideOnGround keeps checkAndResolveMapCollision from
                                        // clearing onGround later in the same frame.
                                        player.overrideOnGround = true;
                                        player.onGround = true;

                                        // Snaps the player so its bottom rests on the platform's
                                        // top edge.
                                        player.desiredPosition.y = t.y + t.height / 2f + player.height / 2f;

                                        player.yspeed = 0f;
                                        player.currentTile = t;

                                        // Crumbling platforms count down while stood on. Until the
                                        // cooldown completes they hold the player and processing
                                        // moves to the next tile; then they break and are removed.
                                        if (t.isCrumble)
                                        {
                                            t.updateCooldown();
                                            if (!t.cooldownComplete())
                                            {
                                                continue;
                                            }
                                            FXObject newEffect = new FXObject();
                                            newEffect.callWallDust();
                                            newEffect.x = t.x;
                                            newEffect.y = t.y;
                                            area.map.AddChild(newEffect);
                                            SpecialFX.runSpecialEffect(newEffect);
                                            CRSoundManager.playSoundEffect("crumble");
                                            SpecialFX.generateExplosions(new Vector2(newEffect.x, newEffect.y), area.map, 0f, 16f);
                                            t.RemoveAllChildren();
                                            t.RemoveFromContainer();
                                            area.removeSpecialTile(t);
                                            return;
                                        }
                                
                                        // Moving platforms carry a rider: the platform's move is
                                        // added to the player's desired x each frame it has a
                                        // rider.
                                        if (t.canMove)
                                        {
                                            if (t.hasRider)
                                            {
                                                player.desiredPosition.x += t.getPlayerMoveFloat();
                                            }
                                            // A player standing still becomes the rider. Any
                                            // horizontal or upward motion drops that status, so
                                            // walking on the platform isn't doubled by the carry.
                                            if (player.xspeed == 0f && player.yspeed <= 0f && !t.hasRider)
                                            {
                                                t.hasRider = true;
                                            }
                                            else if (player.xspeed != 0f || player.yspeed > 0)
                                            {
                                                if (t.hasRider)
                                                {
                                                    t.hasRider = false;
                                                }
                                            }
                                        }
                                    }

                                    //Check top of player collision

                                    if(t.x > player.x - t.width/2f && t.x < player.x + t.width/2f && player.yspeed > 0f && t.y +t.height/2f-2f > player.desiredPosition.y + player.height / 2f)
                                    {
                                        // Head hit: a rising player whose top would pass the
                                        // platform's bottom within its width is placed just under
                                        // it with 2 units of gap and stops rising.
                                        player.desiredPosition.y = t.y - t.height / 2f - player.height / 2f - 2f;
                                        player.yspeed = 0f;
                                    }
                                    else
                                    {
                                        // Side blocking: a platform beyond the player's right
                                        // edge, by the combined half widths minus 2, holds the
                                        // player 2 units to its left while the platform's centre
                                        // is within the player's height.
                                        if (t.x > player.x + player.width / 2f + t.width / 2f - 2f)//greater than
                                        {
                                            if (t.y > player.y - player.height / 2f)
                                            {
                                                if (t.y < player.y + player.height / 2f)
                                                {
                                                    player.desiredPosition.x = t.x - t.width / 2f - player.width / 2f - 2;
                                                }
                                            }
                                        }
                                        else if (t.x < player.x - player.width / 2f - t.width / 2f + 2f)
                                        {
                                            if (t.y > player.y - player.height / 2f)
                                            {
                                                if (t.y < player.y + player.height / 2f)
                                                {
                                                    // Mirror of the right-side case, holding the player
                                                    // 2 units to the platform's right.
                                                    player.desiredPosition.x = t.x + t.width / 2f + player.width / 2f + 2f;
                                                }
                                            }
                                        }
                                    }
                                }
                                }
                            }
                        }

                    }
                }

                // Harmful tiles hurt on box overlap. Tiles flagged needsVectCollision also require
                // the player's centre inside the tile, and a player already hurt is skipped.
                if (t.pleaseHurt)
                {
                    bool pleaseHurt = true;

                    if (t.needsVectCollision)
                    {
                        if (!t.boundingBox().Contains(player.GetPosition()))
                        {
                            pleaseHurt = false;
                        }
                    }
                    if (player.hurt)
                    {
                        pleaseHurt = false;
                    }

                    if (pleaseHurt)
                    {
                        if (player.boundingBox().CheckIntersect(t.boundingBox()))
                        {
                            // Range(0, 1000) == 750 is a 1-in-1000 roll, and the trait is given
                            // only on the three listed save strings.
                            if (UnityEngine.Random.Range(0, 1000) == 750)
                            {
                                if (area.saveString == "ghfi_valley" || area.saveString == "ghfi_factory" || area.saveString == "ghfi_caves")
                                {
                                    player.addTrait(new Trait_radioactive());
                                }

                            }

                            // One damage and one knockback away from the tile per contact.
                            player.gotHit(1f, t.GetPosition());
                            player.addKnockBack(t.GetPosition(), 1f);

                            FXObject newEffect = new FXObject();
                            newEffect.callMediumExplode();
                            newEffect.setColor(Color.red);
                            player.AddChild(newEffect);
                            SpecialFX.runSpecialEffect(newEffect);

                            // A falling roof removes itself after hitting the player, so it
                            // damages only once.
                            if (t.isCrumbleRoof)
                            { 
                                t.RemoveAllChildren();
                                t.RemoveFromContainer();
                                area.removeSpecialTile(t);
                                return;
                            }

                        }
                    }

                }
            }
        }
    }

    /// <summary>
    /// Resolves one actor against every door: it opens unlocked doors on contact, blocks locked
    /// ones and reports a blocked path to crewmen. It also handles the tnt and key unlocks and
    /// shows hover info. Doors removed from the list end the loop.
    /// </summary>
    public void checkActorAgainstDoors(CRactor player)
    {
        // hitLockedDoor is reset only when the area has doors; without doors it keeps its old
        // value.
        if (area.doors != null && area.doors.Count > 0)
        {
            player.hitLockedDoor = false;
            for (int i = 0; i < area.doors.Count; i++)
            {
                ShipDoor da = area.doors[i];

                // All collision work below needs the door's box to overlap the actor's.
                if (da.boundingBox().CheckIntersect(player.boundingBox()))
                {
                    if (!da.locked)
                    {

                        // Unlocked doors register the collision, which is how they open on
                        // contact.
                        da.registerCollision();
                    }
                    else
                    {
                        // An actor whose centre is inside a locked door is pushed to the side it
                        // is on, with speed zeroed. For example door x 100 and width 16 with a
                        // 12-wide actor at x 103 gives x 114.
                        if (da.boundingBox().Contains(player.GetPosition()))
                        {
                            if (player.x > da.x)
                            {
                                player.x = da.x + da.width / 2f + player.width / 2f;
                                player.desiredPosition.x = player.x;
                                player.xspeed = 0f;
                            }
                            else
                            {
                                player.x = da.x - da.width / 2f - player.width / 2f;
                                player.desiredPosition.x = player.x;
                                player.xspeed = 0f;
                            }
                        }

                    }

                    // Closed doors can still block when unlocked, since the checks below test only
                    // opened().
                    if (!da.opened())
                    {
                        // Standing directly over or under the door within its width while not
                        // rising flags a locked door as a wall for the AI.
                        if (da.x > player.x - da.width / 2f
                            && da.x < player.x + da.width / 2f
                            && player.yspeed <= 0f
                            && da.y > player.desiredPosition.y - da.height / 2f - player.height / 2f - 1)
                        {
                            // Doors owned by "xw3" open for an actor holding the tnt gun:
                            // explosive doors blow up and leave the list, and the others unlock.
                            if (da.user.Equals("xw3"))
                            {
                                if (player.getGun() != null)
                                {
                                    if (player.getGun().saveString.Equals("gun_tnt"))
                                    {
                                        if (da.explodes)
                                        {
                                            da.explode();
                                            area.doors.Remove(da);
                                            // The doors list just changed, so the loop stops here.
                                            break;
                                        }
                                        else
                                        {
                                            if (da.locked)
                                            {
                                                da.unlockit();
                                                return;
                                            }
                                        }
                                    }
                                }
                            }

                            // Locked doors tell the AI it hit a wall and mark the actor as blocked
                            // by a locked door.
                            if (da.locked)
                            {
                                player.AIencounteredwall = true;
                                player.hitLockedDoor = true;
                            }
                        }
                        // Door beyond the actor's right edge: the actor is kept on the left side
                        // of the door.
                        if (da.x > player.x + player.width / 2f + da.width / 2f - 2f)//greater than
                        {
                            if (da.user.Equals("xw3"))
                            {
                                if (player.getGun() != null)
                                {
                                    if (player.getGun().saveString.Equals("gun_tnt"))
                                    {
                                        if (da.explodes)
                                        {
                                            da.explode();
                                            area.doors.Remove(da);
                                            break;
                                        }
                                        else
                                        {
                                            if (da.locked)
                                            {
                                                da.unlockit();
                                                return;
                                            }
                                        }
                                    }
                                }
                            }

                            // Holds the crewman found during the key check so the locked branch
                            // below can reuse it.
                            Crewmen foundCrewman = null;

                            Vector2 pos = da.GetPosition();
                            // Nudged 4 units right of the door's centre before asking for the
                            // nearest ground tile, so the lookup lands on the door's own column.
                            pos.x += 4f;

                            Vector2 newpos = area.map.getClosestGroundTileToClick(pos, area.obstacles);

                            // The desired x is set 16.5 units left of that tile, which is about
                            // one tile short of the door.
                            newpos.x -= 16.5f;
                            player.desiredPosition.x = newpos.x;
                            player.xspeed = 0f;

                            // If the actor is still inside the door, it is placed outright 18
                            // units to the door's left at the door's height.
                            if (da.boundingBox().Contains(player.desiredPosition))
                            {
                                player.setTotallyAtPosition(new Vector2(da.x - 18, da.y));
                            }

                            // A key door unlocks, or blows up if explosive, when the keyring holds
                            // the key named by the door's user field.
                            if (da.needsKey)
                            {
                                if (da.locked)
                                {
                                    // Key lookup is by the door's user string.
                                    if (StatsAndModiferManager.hasKey(da.user))
                                    {

                                        if (da.explodes)
                                        {
                                            da.explode();
                                            area.doors.Remove(da);
                                            break;
                                        }
                                        else
                                        {
                                            if (da.locked)
                                            {
                                                da.unlockit();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without the key, a crewman whose next path step crosses
                                        // the door is told it's locked and has its path, AI and
                                        // use cleared.
                                        if (player.isCrewman)
                                        {
                                            foundCrewman = CrewmenManager.getCrewmanById(player.id);
                                            if (foundCrewman != null)
                                            {
                                                if (foundCrewman.getPathCount() > 0)
                                                {
                                                    // Only the first path segment, from the crewman to
                                                    // path point 0, is tested against the door.
                                                    if (da.gotLineIntersection(foundCrewman.GetPosition(), foundCrewman.getPathVectFromIndex(0)))
                                                    {

                                                        // For harvest trips, the target node's unreachable
                                                        // count drops by one. updateResourceNodes removes a
                                                        // node once that count reaches zero.
                                                        if (foundCrewman.goAndHarvest || foundCrewman.previousWasHarvest)
                                                        {
                                                            foundCrewman.previousWasHarvest = true;
                                                            ResourceNode nod = getResourceByPOS(foundCrewman.getPath()[foundCrewman.getPath().Count - 1]);

                                                            if(nod == null)
                                                            {
                                                                nod = getResourceById(foundCrewman.itemToUse);
                                                            }

                                                            if (nod != null)
                                                            {
                                                                // The node is looked up first by the path's last
                                                                // point and then by the crewman's target id.
                                                                nod.unreachable--;
                                                            }
                                                        }

                                                        // Shows "It's locked" above the crewman and abandons
                                                        // the trip.
                                                        foundCrewman.newMessage("It's locked");
                                                        foundCrewman.stopAll();
                                                        foundCrewman.TotalClearPath();
                                                        foundCrewman.clearAI();
                                                        foundCrewman.clearUsing();//this is working somewhat.
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // A moving actor shows the door's detail text in the HUD, unless it is
                            // empty.
                            if (player.xspeed != 0f)
                            {
                                if (da.detailString != "")
                                {
                                    TextAlertManager.newHUDdetailstring(da.detailString);
                                }
                            }

                            // Same wall flags as above. The crewman-path check also runs here for
                            // locked doors that need no key.
                            if (da.locked)
                            {
                                player.AIencounteredwall = true;
                                player.hitLockedDoor = true;
                                if (foundCrewman == null)
                                {
                                    if (player.isCrewman)
                                    {
                                        foundCrewman = CrewmenManager.getCrewmanById(player.id);
                                    }
                                }

                                if (foundCrewman != null)
                                {
                                    if (foundCrewman.getPathCount() > 0)
                                    {
                                        if (da.gotLineIntersection(foundCrewman.GetPosition(), foundCrewman.getPathVectFromIndex(0)))
                                        {

                                            if (foundCrewman.goAndHarvest || foundCrewman.previousWasHarvest)
                                            {
                                                foundCrewman.previousWasHarvest = true;
                                                ResourceNode nod = getResourceByPOS(foundCrewman.getPath()[foundCrewman.getPath().Count - 1]);
                                                if (nod == null)
                                                {
                                                    nod = getResourceById(foundCrewman.itemToUse);
                                                }

                                                if (nod != null)
                                                {
                                                    nod.unreachable--;
                                                }
                                            }

                                            foundCrewman.newMessage("It's locked");
                                            foundCrewman.stopAll();
                                            foundCrewman.TotalClearPath();
                                            foundCrewman.clearAI();
                                            foundCrewman.clearUsing();//this is working somewhat.
                                        }
                                    }
                                }
                            }
                        }
                        else if (da.x < player.x - player.width / 2f - da.width / 2f + 2f)
                        {
                            // Mirror case for a door beyond the actor's left edge.
                            if (da.user.Equals("xw3"))
                            {
                                if (player.getGun() != null)
                                {
                                    if (player.getGun().saveString.Equals("gun_tnt"))
                                    {
                                        if (da.explodes)
                                        {
                                            da.explode();
                                            area.doors.Remove(da);
                                            break;
                                        }
                                        else
                                        {
                                            if (da.locked)
                                            {
                                                da.unlockit();
                                                return;
                                            }
                                        }
                                    }
                                }
                            }

                            Vector2 pos = da.GetPosition();
                            pos.x += 4;

                            Vector2 newpos = area.map.getClosestGroundTileToClick(pos, area.obstacles);

                            // Desired x 16.5 units right of the nearest ground tile, one tile past
                            // the door on the other side.
                            newpos.x += 16.5f;
                            player.desiredPosition.x = newpos.x;
                            player.xspeed = 0f;

                            if (da.boundingBox().Contains(player.desiredPosition))
                            {
                                // Placed 18 units to the door's right when still inside it.
                                player.setTotallyAtPosition(new Vector2(da.x + 18, da.y));
                            }

                            if (da.needsKey)
                            {
                                if (da.locked)
                                {

                                    // Explosive key doors return here instead of breaking; either
                                    // way the loop stops after the list changes.
                                    if (StatsAndModiferManager.hasKey(da.user))
                                    {
                                        
                                        if (da.explodes)
                                        {
                                            da.explode();
                                            area.doors.Remove(da);
                                            return;
                                        }
                                        else
                                        {
                                            if (da.locked)
                                            {
                                                
                                                da.unlockit();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (player.isCrewman)
                                        {
                                            Crewmen foundCrewman = CrewmenManager.getCrewmanById(player.id);
                                            if (foundCrewman != null)
                                            {
                                                if (foundCrewman.getPathCount() > 0)
                                                {
                                                    if (da.gotLineIntersection(foundCrewman.GetPosition(), foundCrewman.getPathVectFromIndex(0)))
                                                    {

                                                        if (foundCrewman.goAndHarvest || foundCrewman.previousWasHarvest)
                                                        {
                                                            foundCrewman.previousWasHarvest = true;
                                                            ResourceNode nod = getResourceByPOS(foundCrewman.getPath()[foundCrewman.getPath().Count - 1]);
                                                            if (nod == null)
                                                            {
                                                                nod = getResourceById(foundCrewman.itemToUse);
                                                            }

                                                            if (nod != null)
                                                            {
                                                                nod.unreachable--;
                                                            }
                                                        }

                                                        foundCrewman.newMessage("It's locked");
                                                        foundCrewman.stopAll();
                                                        foundCrewman.TotalClearPath();
                                                        foundCrewman.clearAI();
                                                        foundCrewman.clearUsing();//this is working somewhat.
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            if (player.xspeed != 0f)
                            {
                                if (da.detailString != "")
                                {
                                    TextAlertManager.newHUDdetailstring(da.detailString);
                                }
                            }

                            if (da.locked)
                            { 
                                player.AIencounteredwall = true;
                                player.hitLockedDoor = true;
                            }
                        }
                    }
                }
                // Hovering a door keeps its hoverInfo equal to its detail text and asks
                // HoverInfoManager to show it.
                if (da.container != null)
                {
                    if (da.boundingBox().Contains(da.container.GetLocalMousePosition()))
                    {
                        // Copied only when it differs; the hover text is never cleared here.
                        if (da.hoverInfo != da.detailString)//this will be updated when needed but wont get cleared
                        {
                            da.hoverInfo = da.detailString;
                        }

                        HoverInfoManager.checkIfHovering(da, 5);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Puts a path-following crewman on or off a ladder. Climbing is entered only when the next
    /// path point lies straight above or below, within 4 units horizontally and at least 16 units
    /// vertically, and a ladder sits inside the player's box.
    /// </summary>
    public void checkPlayerAgainstLadder(Crewmen player)
    {
        // Manual ladder control bypasses the automatic handling.
        if (player.manualLadder)
        {
            return;
        }
        // A path whose first point is more than 64 units away takes the player off any ladder and
        // ends the call.
        if (player.getPath().Count > 0)//We only want to do this if we have a path
        {
            if (Vector2.Distance(player.getPath()[0], player.GetPosition()) > 64f)
            {
                if (player.onLadder)
                {
                    player.onLadder = false;
                    player.ladderDown = false;
                }
                return;
            }
        }

        // Tracks whether any ladder matched this call; when none does, an existing ladder state is
        // cleared at the end.
        bool onLadderAtAll = false;

        // Skipped while a new path is pending, since the current points are about to be replaced.
        if (player.getPath().Count > 0 && !player.needsPath)
        {
            // For example a next point 32 units above and 2 units across qualifies, while one 10
            // units above doesn't.
            if (Mathf.Abs(player.getPathVectFromIndex(0).y - player.y) >= 16
            && Mathf.Abs(player.getPathVectFromIndex(0).x - player.x) < 4f)
            {
                for (int i = 0; i < area.getLadders().Count; i++)
                {
                    ladder t = area.getLadders()[i];
                    // Only ladders within 16 units of the player whose centre falls inside the
                    // player's box count.
                    if (Vector2.Distance(player.GetPosition(), t.GetPosition()) < 16f)
                    {
                        if (player.boundingBox().Contains(t.GetPosition()))
                        {
                            onLadderAtAll = true;
                            // Pins the player to the ladder's centre x so climbing stays aligned.
                            player.desiredPosition.x = t.x;
                            //jam them to the center x of the ladder
                            if (player.onLadder == false)
                            {
                                // Attacking is cancelled on first grabbing the ladder.
                                if (player.isAttacking)
                                {
                                    player.clearUsing();
                                }
                                player.onLadder = true;
                                // Decides the climb direction once, on entering. It goes down when
                                // the next point is below within 4 units across, or when the next
                                // point is level (within 2 units above) and the one after is
                                // below.
                                bool nextdown = false;

                                if (player.getPathVectFromIndex(0).y < player.y && (Mathf.Abs(player.getPathVectFromIndex(0).x - player.x) <= 4f))
                                {
                                        nextdown = true;
                                }
                                if ((nextdown == false) && player.ladderDown == false && player.getPathVectFromIndex(0).y <= player.y + 2 && (Mathf.Abs(player.getPathVectFromIndex(0).x - player.x) <= 4f))
                                {
                                    if (player.getPathCount() > 1)
                                    {
                                        if (player.getPathVectFromIndex(1).y < player.y)
                                        {
                                            nextdown = true;
                                        }
                                    }
                                }

                                // A second point above the player overrides the downward choice,
                                // so a dip before a climb still climbs up.
                                if (nextdown && player.getPath().Count > 1)
                                {
                                    if (player.getPath()[1].y > player.y)
                                    {
                                        nextdown = false;
                                    }
                                }

                                player.ladderDown = nextdown;

                                player.desiredPosition.x = t.x;
                            }
                            // A falling player whose next point is above gets a jump to start
                            // climbing.
                            if (player.getPath() != null)
                            {
                                if (player.getPath()[0].y > player.y && player.yspeed < 0f)
                                {
                                    player.jump();
                                }
                            }
                        }
                    }
                }
            }
        }
        // No ladder matched, so any ladder state left from earlier calls is cleared.
        if (player.onLadder && !onLadderAtAll)
        {
            player.onLadder = false;
            player.ladderDown = false;
        }
    }

    /// <summary>
    /// Returns the live list, so callers' changes affect the level.
    /// </summary>
    public List<ResourceNode> getAllResources()
    {
        return area.resources;
    }

    //get a handy dandy vector 2 for the center of a grid square

    public Vector2 getGridVectByVector(Vector2 v)
    {
        // Centre of the cell holding v: column times 16 plus 8, and mapHeight minus row times 16
        // plus 16. Point (40, 300) on a 320-high map is cell [2, 2] and gives (40, 304).
        int[] gridpos = getGridPositionForVector(v);
        return new Vector2(gridpos[0] * 16 + 8, (area.map.mapHeight - gridpos[1] * 16) + 16f);
    }

    //in vector form    
    private Vector2 IntermediatePoint(Vector2 p0, Vector2 p1, float t)
    {
        // Moves a fraction t of the way from p0 to p1 along the straight line. For example p0
        // (0,0), p1 (10,0) and t 0.33 give (3.3, 0); t 0 gives p0.
        Vector2 dir = (p1 - p0);
        float dist = dir.magnitude;

        // Equal points would divide by zero when normalising, so p0 is returned directly.
        if (dist == 0f)
            return p0; // if p0 == p1
        Vector2 normDir = dir / dist;

        return p0 + normDir * (dist * t);
    }

    //this will underestimate the other function because floor doesnt offset when x grid is > +
    public int[] getActorGridposition(CRactor player)
    {
        // Same conversion as getGridPositionForVector but from the actor's desiredPosition, so it
        // reflects where the actor is about to move.
        int[] ints = new int[2];

        // Column is floor((x - 8) / 16). Mathf.Floor rounds negatives down, so x 0 gives column -1
        // rather than 0.
        int blockX = (int)Mathf.Floor(((player.desiredPosition.x) - 8f) / 16f);//better numbers
        // Row counts down from the map's top: floor((mapHeight - y + 24) / 16). On a 320-high map,
        // y 300 gives row 2.
        int blockY = (int)Mathf.Floor(((area.map.mapHeight) - player.desiredPosition.y + (16) + 8f) / 16f);//Floor automatically floors down to  negative bc of the posottive integers. 

        ints[0] = blockX;
        ints[1] = blockY;

        return ints;

    }
    /// <summary>
    /// Converts a world point into [column, row] on the 16-unit grid, with rows growing as y falls.
    /// Results can be negative or past the map, so every caller bounds-checks before indexing.
    /// </summary>
    public int[] getGridPositionForVector(Vector2 v)
    {
        int[] ints = new int[2];

        // For example x 40 gives floor(32 / 16) = 2.
        int blockX = (int)Mathf.Floor(((v.x) - 8f) / 16f);//better numbers
        // For example mapHeight 320 and y 300 give floor(44 / 16) = 2.
        int blockY = (int)Mathf.Floor(((area.map.mapHeight) - v.y + (16) + 8f) / 16f);//Floor automatically floors down to  negative bc of the posottive integers. 

        ints[0] = blockX;
        ints[1] = blockY;

        return ints;
    }

    /// <summary>
    /// Makes tiles on the invisible "hidden" layer block actors sideways. It tests two cells next
    /// to the actor's grid cell and pushes desiredPosition away, flagging a wall for the AI.
    /// </summary>
    public void checkAndResolveHIDDENMapCollision(CRactor actor)
    {
        // Maps without a hidden layer skip this entirely.
        if (area.hidden == null)
        {
            return;
        }

        int[] gridpos = getGridPositionForVector(actor.GetPosition());
        // Giants are sampled 16 units below their feet, as in the other collision resolvers.
        if (actor.isGiant())
        {
            gridpos = getGridPositionForVector(new Vector2(actor.x, actor.y - actor.height / 2f - 16f));
        }

        // e is the cell one column right and one row less; f is the same column and one row less.
        int[] e = new int[] { gridpos[0] + 1, gridpos[1] - 1 };//right up
        int[] f = new int[] { gridpos[0], gridpos[1] - 1 };//up


        // A tile in e holds the actor 1 unit to its left once the actor's desired x comes within
        // the combined half widths plus 2.
        if (e[0] >= 0 && e[1] >= 0 && e[0] < area.hidden.tempTiles.GetLength(0)
          && e[1] < area.hidden.tempTiles.GetLength(1) && area.hidden.tempTiles[e[0], e[1]] != null)
        {
            TMXTile t = area.hidden.tempTiles[e[0], e[1]];

            if (t.x > actor.desiredPosition.x - t.width / 2f - actor.width / 2f - 2f)
            {
                actor.desiredPosition.x = t.x - t.width / 2f - actor.width / 2f - 1f;
                actor.AIencounteredwall = true;
            }
        }

        if (f[0] >= 0 && f[1] >= 0 && f[0] < area.hidden.tempTiles.GetLength(0)
            && f[1] < area.hidden.tempTiles.GetLength(1) && area.hidden.tempTiles[f[0], f[1]] != null)
        {
            TMXTile t = area.hidden.tempTiles[f[0], f[1]];

            // A tile in f that is left of the actor, not entirely below its feet and overlapping
            // its box pushes the actor to the tile's right.
            if (t.y > actor.y - actor.height / 2f - 2f && t.x < actor.x)
            {
                if (actor.boundingBox().CheckIntersect(t.boundingBox()))
                {
                    actor.desiredPosition.x = t.x + t.width / 2f + actor.width / 2f;
                    actor.AIencounteredwall = true;
                }
            }
        }
    }

    /// <summary>
    /// Collision for large enemies. It probes one cell below the body by half the body's height for
    /// ground, and one cell at each side just above the feet. It doesn't use the three-sample sweep
    /// of checkAndResolveMapCollision.
    /// </summary>
    public void checkAndResolveHugeEnemyCollision(Enemy enemy)
    {

        // Uses the enemy's desired position for the ground cell, while the side probes below use
        // its current position.
        int[] gridpos = getActorGridposition(enemy);
        // Number of rows to the feet, minus 1. For height 96, 48 / 16 = 3 minus 1 gives 2 rows.
        int humangridheight = (int)Mathf.Floor((enemy.height / 2f) / 16f);
        humangridheight -= 1;//because were on the ground already in checking

        // Cleared first, so the enemy falls unless the ground probe below finds a tile.
        enemy.onGround = false;

        // Row index grows downward, so adding rows moves the probe toward the feet.
        int[] above = new int[] { gridpos[0], gridpos[1] + humangridheight };
        if (above[0] >= 0 && above[1] >= 0 && above[0] < area.obstacles.tempTiles.GetLength(0)
           && above[1] < area.obstacles.tempTiles.GetLength(1) && area.obstacles.tempTiles[above[0], above[1]] != null)
        {
            TMXTile t = area.obstacles.tempTiles[above[0], above[1]];
            // Lands only on a tile below the enemy's centre, placing its bottom on the tile's top
            // and zeroing vertical speed.
            if (t.y < enemy.y)
            {
                enemy.desiredPosition.y = t.y + t.height / 2f + enemy.height / 2f;
                enemy.yspeed = 0f;
                enemy.onGround = true;
            }

        }


        // Left probe at the body's left edge, 17 units above the feet.
        Vector2 sidecheckleft = new Vector2(enemy.x - enemy.width / 2f, enemy.y - enemy.height / 2f + 16f + 1f);//get the x bounds to check the sides of roaches
        int[] sidecheckleftarry = getGridPositionForVector(sidecheckleft);
        if (sidecheckleftarry[0] >= 0 && sidecheckleftarry[1] >= 0 && sidecheckleftarry[0] < area.obstacles.tempTiles.GetLength(0)
          && sidecheckleftarry[1] < area.obstacles.tempTiles.GetLength(1) && area.obstacles.tempTiles[sidecheckleftarry[0], sidecheckleftarry[1]] != null)
        {
            TMXTile t = area.obstacles.tempTiles[sidecheckleftarry[0], sidecheckleftarry[1]];
            // A tile left of centre and above the feet pushes the enemy to its right by a full
            // tile width plus half the enemy's width.
            if (t.x < enemy.x && t.y > enemy.y - enemy.height)//left middle tile only, without testing directly for collision
            {
                // Uses the full tile width rather than half, leaving extra clearance from the
                // wall.
                enemy.desiredPosition.x = t.x + t.width + enemy.width/2f;
                enemy.AIencounteredwall = true;
            }
        }

        // Right probe 16 units past the body's right edge at the same height.
        Vector2 sidecheckright = new Vector2(enemy.x + enemy.width / 2f + 16f, enemy.y - enemy.height / 2f + 16f + 1f);
        int[] sidecheckrightarry = getGridPositionForVector(sidecheckright);
        if (sidecheckrightarry[0] >= 0 && sidecheckrightarry[1] >= 0 && sidecheckrightarry[0] < area.obstacles.tempTiles.GetLength(0)
          && sidecheckrightarry[1] < area.obstacles.tempTiles.GetLength(1) && area.obstacles.tempTiles[sidecheckrightarry[0], sidecheckrightarry[1]] != null)
        {
            TMXTile t = area.obstacles.tempTiles[sidecheckrightarry[0], sidecheckrightarry[1]];
            // A tile right of centre pushes the enemy left by a full tile width, half its own
            // width and 4 more units.
            if (t.x > enemy.x && t.y > enemy.y - enemy.height)//right middle tile only, without testing directly for collision
            {
                enemy.desiredPosition.x = t.x - t.width - enemy.width/2f - 4f;//off set centers
                enemy.AIencounteredwall = true;
            }
        }


    }

    /// <summary>
    /// Returns the existing tiles among four cells near grid point a: columns a and a+1, each on
    /// rows a-1 and a-2. Cells off the grid or empty are left out, so the list holds 0 to 4 tiles.
    /// </summary>
    public static List<TMXTile> GetSurroundingTilesofPoint(int[] a, TMXTile[,] data)
    {
        // These row and column offsets define the whole collision neighbourhood used by
        // checkAndResolveMapCollision.
        int[] downleft = new int[] { a[0], a[1] - 2 };//GRID ARRAY DOWN LEFT
        int[] downright = new int[] { a[0] + 1, a[1] - 2 };//GRID ARRAY DOWN RIGHT

        int[] upleft = new int[] { a[0], a[1] - 1 };//up
        int[] upright = new int[] { a[0] + 1, a[1] - 1 };//up right
        List<TMXTile> l = new List<TMXTile>();
        List<int[]> arrayList = new List<int[]>();
        arrayList.Add(downleft);
        arrayList.Add(downright);

        arrayList.Add(upright);
        arrayList.Add(upleft);

        // Each candidate is bounds-checked against both array dimensions before indexing.
        for (int i = 0; i < arrayList.Count; i++)
        {
            if (arrayList[i][0] >= 0 && arrayList[i][1] >= 0 && arrayList[i][0] < data.GetLength(0)
              && arrayList[i][1] < data.GetLength(1) && data[arrayList[i][0], arrayList[i][1]] != null)
            {
                l.Add(data[arrayList[i][0], arrayList[i][1]]);
            }
        }
        return l;
    }

    /// <summary>
    /// Same four-cell neighbourhood as GetSurroundingTilesofPoint, for the TileData grid used by
    /// checkAndResolveTileDataCollision.
    /// </summary>
    public static List<TileData> GetSurroundingTileDatassofPoint(int[] a, TileData[,] data)
    {
        int[] downleft = new int[] { a[0], a[1] - 2 };//GRID ARRAY DOWN LEFT
        int[] downright = new int[] { a[0] + 1, a[1] - 2 };//GRID ARRAY DOWN RIGHT

        int[] upleft = new int[] { a[0], a[1] - 1 };//up
        int[] upright = new int[] { a[0] + 1, a[1] - 1 };//up right
        List<TileData> l = new List<TileData>();
        List<int[]> arrayList = new List<int[]>();
        arrayList.Add(downleft);
        arrayList.Add(downright);

        arrayList.Add(upright);
        arrayList.Add(upleft);

        for (int i = 0; i < arrayList.Count; i++)
        {
            if (arrayList[i][0] >= 0 && arrayList[i][1] >= 0 && arrayList[i][0] < data.GetLength(0)
              && arrayList[i][1] < data.GetLength(1) && data[arrayList[i][0], arrayList[i][1]] != null)
            {
                l.Add(data[arrayList[i][0], arrayList[i][1]]);
            }
        }
        return l;
    }

    /// <summary>
    /// Resolves an actor against the obstacles layer by sampling three points: the desired
    /// position, then 33% and 66% of the way from the current position. Each sample first snaps a
    /// falling actor onto ground in its own or the next column, then pushes it out of the four
    /// neighbouring tiles through CollisionManager. Only desiredPosition and the flags change; the
    /// caller applies the move.
    /// </summary>
    public void checkAndResolveMapCollision(CRactor actor)
    {
        // Records whether any sample found ground; without it onGround ends false unless a
        // platform overrode it.
        bool wasset = false;
        // Keeps last frame's tile before clearing, so code can compare old and new footing.
        actor.prevTile = actor.currentTile;
        actor.currentTile = null;
        // A platform found earlier this frame sets overrideOnGround, which keeps onGround true
        // here.
        if (!actor.overrideOnGround)
        {
            actor.onGround = false;
        }

        // Recomputed from scratch by the head checks below.
        actor.onCeiling = false;

        // Three samples along the move catch tiles a fast actor would skip between frames. Each
        // later sample works on a desiredPosition the earlier ones may already have changed.
        for (int i = 0; i < 3; i++)
        {
            Vector2 ipos = actor.desiredPosition;

            if (i == 1)
            {
                // Intermediate samples are taken from the actor's current drawn position toward
                // the desired one.
                ipos = IntermediatePoint(actor.GetPosition(), actor.desiredPosition, 0.33f);
            }
            else if (i == 2)
            {
                ipos = IntermediatePoint(actor.GetPosition(), actor.desiredPosition, 0.66f);
            }

            int[] gridpos = getGridPositionForVector(ipos);
            // Giants use a point 16 units below their feet at their current x, so all three
            // samples test the same cell.
            if (actor.isGiant())
            {
                gridpos = getGridPositionForVector(new Vector2(actor.x, actor.desiredPosition.y - actor.height / 2f - 16f));
            }

            // c is the sample's own cell and d the cell one column right.
            int[] c = new int[] { gridpos[0], gridpos[1] };//self
            int[] d = new int[] { gridpos[0] + 1, gridpos[1] };//right

            //instead of using a fixed grid size we will use a radius to get objects for collision. we can easily memory walk most of the game compared to iterating through every tilesrm         
            List<TMXTile> surroundings = GetSurroundingTilesofPoint(gridpos, area.obstacles.tempTiles);

            //Handling gound parallel collision
            if (!actor.onLadder)
            {

                // Ground snapping is skipped for actors on a ladder and for actors moving up, so a
                // jump isn't pulled back onto the floor.
                if (actor.yspeed <= 0f)//we dont want to push up out of the ground
                {
                    // The same bounds check guards every tempTiles lookup.
                    if (c[0] >= 0 && c[1] >= 0 && c[0] < area.obstacles.tempTiles.GetLength(0)
                      && c[1] < area.obstacles.tempTiles.GetLength(1) && area.obstacles.tempTiles[c[0], c[1]] != null)
                    {
                        TMXTile t = area.obstacles.tempTiles[c[0], c[1]];
               
                      
                        // The tile must lie within half a tile plus 1 unit of the desired x on
                        // either side.
                        if (t.x < actor.desiredPosition.x + t.width / 2f + 1f)
                        {
                            if (t.x > actor.desiredPosition.x - t.width / 2f - 1f)
                            {
                                // A hard landing, falling at 6 or more units per frame, throws
                                // three smoke puffs at the tile top and stops the fall.
                                if (!actor.onGround)
                                {
                                    // Only checked while the actor wasn't already on ground, so
                                    // walking doesn't puff.
                                    if (actor.yspeed <= -6f)
                                    {
                                        for (int smokeCounter = 0; smokeCounter < 3; smokeCounter++)
                                        {
                                            SpecialFX.generateSmokePuff(new Vector2(actor.x, t.y + t.height / 2f), new Vector2(actor.x + UnityEngine.Random.Range(-16, 16), t.y + t.height / 2f + 4f), 0.2f, actor.container, 0f, 0f, null);
                                        }
                                        actor.yspeed = 0f;
                                    }
                                }
                                // Snaps the actor's bottom onto the tile's top edge and records it
                                // as the current tile.
                                actor.desiredPosition.y = t.y + t.height / 2f + actor.height / 2f;
                                actor.onGround = true;
                                wasset = true;
                                actor.currentTile = t;

                                // Normal actors lose upward speed on landing. Gravity-defying ones
                                // are lifted 2 units instead, so they hover above the tile.
                                if (!actor.defiesGravity)
                                {
                                    if (actor.yspeed > 0)
                                    {
                                        actor.yspeed = 0;
                                    }
                                }
                                else
                                {
                                    actor.desiredPosition.y += 2f;
                                }

                            }
                        }
                    }

                    // Same snap for the right-hand cell, which covers an actor straddling two
                    // columns.
                    if (d[0] >= 0 && d[1] >= 0 && d[0] < area.obstacles.tempTiles.GetLength(0)
                     && d[1] < area.obstacles.tempTiles.GetLength(1) && area.obstacles.tempTiles[d[0], d[1]] != null)
                    {
                        TMXTile t = area.obstacles.tempTiles[d[0], d[1]];
                
                        if (t.x < actor.desiredPosition.x + t.width / 2f + 1f)
                        {
                            if (t.x > actor.desiredPosition.x - t.width / 2f - 1f)
                            {
                                actor.desiredPosition.y = t.y + t.height / 2f + actor.height / 2f;
                                actor.onGround = true;
                                wasset = true;
                                actor.currentTile = t;

                                if (!actor.defiesGravity)
                                {
                                    if (actor.yspeed > 0)
                                    {
                                        actor.yspeed = 0;
                                    }
                                }
                                else
                                {
                                    actor.desiredPosition.y += 2f;
                                }

                            }
                        }
                    }
                }
            }

            // Pushes the actor out of each neighbouring tile. The first push that changes
            // desiredPosition also sets wall or ceiling flags by where the tile lies.
            for (int s = 0; s < surroundings.Count; s++)
            {
                //fixes weird platform. 
                if(actor.yspeed <= 0f && surroundings[s].y > actor.y + actor.width / 2f)
                {
                        // While falling or still, tiles higher than half the actor's width above
                        // its centre are skipped, so an actor slightly inside a tile isn't pushed
                        // up through it.
                        continue;
                    //skip anything above us that we may be accidentally falling through if we overlap into a tile
                }

                // CollisionManager computes the corrected position from the actor, the tile, the
                // desired position and the current one.
                Vector2 newDesiredPosition = CollisionManager.GetVectorForCollision(actor, surroundings[s], actor.desiredPosition, actor.GetPosition());

                if (newDesiredPosition != actor.desiredPosition)
                {
                    actor.desiredPosition = newDesiredPosition;

                    // A tile beyond either side edge marks a wall for the AI; the else branches
                    // check the head only when the tile isn't to the side.
                    if (surroundings[s].x < actor.desiredPosition.x - actor.width / 2f)
                    {
                        actor.AIencounteredwall = true;
                    }
                    else if (surroundings[s].x > actor.desiredPosition.x + actor.width / 2f)
                    {
                        actor.AIencounteredwall = true;
                    }
                    else if (surroundings[s].y >= actor.desiredPosition.y + actor.height / 2f)
                    {
                        // A tile at or above the actor's top is a ceiling: normal actors move 1
                        // unit down and lose upward speed.
                        actor.onCeiling = true;
                        if (!actor.defiesGravity)
                        {
                            actor.desiredPosition.y -= 1;
                            if (actor.yspeed > 0)
                            {
                                actor.yspeed = 0;
                            }
                        }
                    }
                }
            }


        }

        // After all samples, an actor on no found ground loses onGround unless a platform set the
        // override.
        if (!wasset)
        {
            if(actor.onGround)
            {
                if (!actor.overrideOnGround)
                {
                    actor.onGround = false;
                }
            }
        }
    }

        /// <summary>
        /// Same three-sample resolver as checkAndResolveMapCollision, but it reads the map's
        /// TileData grid and respects each cell's collide flag. Its ceiling nudge is 0.5 units
        /// instead of 1.
        /// </summary>
        public void checkAndResolveTileDataCollision(CRactor actor)
    {
        // Same ground and flag bookkeeping as the obstacles version.
        bool wasset = false;
        actor.prevTile = actor.currentTile;
        actor.currentTile = null;
        if (!actor.overrideOnGround)
        {
            actor.onGround = false;
        }

        actor.onCeiling = false;

        // Sampling matches checkAndResolveMapCollision: desired position, then 33% and 66% along
        // the move.
        for (int i = 0; i < 3; i++)
        {
            Vector2 ipos = actor.desiredPosition;

            if (i == 1)
            {
                ipos = IntermediatePoint(actor.GetPosition(), actor.desiredPosition, 0.33f);
            }
            else if (i == 2)
            {
                ipos = IntermediatePoint(actor.GetPosition(), actor.desiredPosition, 0.66f);
            }

            // Grid conversion and the giant foot-point rule are the same as in the obstacles
            // version.
            int[] gridpos = getGridPositionForVector(ipos);
            if (actor.isGiant())
            {
                gridpos = getGridPositionForVector(new Vector2(actor.x, actor.desiredPosition.y - actor.height / 2f - 16f));
            }

            int[] c = new int[] { gridpos[0], gridpos[1] };//self
            int[] d = new int[] { gridpos[0] + 1, gridpos[1] };//right

            //instead of using a fixed grid size we will use a radius to get objects for collision. we can easily memory walk most of the game compared to iterating through every tilesrm         
            List<TileData> surroundings = GetSurroundingTileDatassofPoint(gridpos, area.map.tiles);

            //Handling gound parallel collision
            if (!actor.onLadder)
            {

                if (actor.yspeed <= 0f)//we dont want to push up out of the ground
                {
                    // Cells with collide false are passed through, unlike the obstacles layer
                    // where any tile blocks.
                    if (c[0] >= 0 && c[1] >= 0 && c[0] < area.map.tiles.GetLength(0)
                      && c[1] < area.map.tiles.GetLength(1) && area.map.tiles[c[0], c[1]] != null)
                    {
                        TileData t = area.map.tiles[c[0], c[1]];

                        if (t != null)
                        {
                            if (t.collide)
                            {
                  
                                if (t.x < actor.desiredPosition.x + t.width / 2f + 1f)
                                {
                                    if (t.x > actor.desiredPosition.x - t.width / 2f - 1f)
                                    {
                                        if (!actor.onGround)
                                        {
                                            if (actor.yspeed <= -6f)
                                            {
                                                for (int smokeCounter = 0; smokeCounter < 3; smokeCounter++)
                                                {
                                                    SpecialFX.generateSmokePuff(new Vector2(actor.x, t.y + t.height / 2f), new Vector2(actor.x + UnityEngine.Random.Range(-16, 16), t.y + t.height / 2f + 4f), 0.2f, actor.container, 0f, 0f, null);
                                                }
                                                actor.yspeed = 0f;
                                            }
                                        }
                                        actor.desiredPosition.y = t.y + t.height / 2f + actor.height / 2f;
                                        actor.onGround = true;
                                        wasset = true;
                                        // currentTile still holds a TMXTile, so it is looked up in
                                        // the obstacles layer at the TileData's array position.
                                        actor.currentTile = area.obstacles.tempTiles[t.GetArrayPOsition()[0], t.GetArrayPOsition()[1]];

                                        if (!actor.defiesGravity)
                                        {
                                            if (actor.yspeed > 0)
                                            {
                                                actor.yspeed = 0;
                                            }
                                        }
                                        else
                                        {
                                            actor.desiredPosition.y += 2f;
                                        }

                                    }
                                }
                            }
                        }
                    }

                    if (d[0] >= 0 && d[1] >= 0 && d[0] < area.map.tiles.GetLength(0)
                     && d[1] < area.map.tiles.GetLength(1) && area.map.tiles[d[0], d[1]] != null)
                    {
                        TileData t = area.map.tiles[d[0], d[1]];
                        if (t != null)
                        {
                            if (t.collide)
                            {
                                if (t.x < actor.desiredPosition.x + t.width / 2f + 1f)
                                {
                                    if (t.x > actor.desiredPosition.x - t.width / 2f - 1f)
                                    {
                                        actor.desiredPosition.y = t.y + t.height / 2f + actor.height / 2f;
                                        actor.onGround = true;
                                        wasset = true;
                                        actor.currentTile = area.obstacles.tempTiles[t.GetArrayPOsition()[0], t.GetArrayPOsition()[1]];

                                        if (!actor.defiesGravity)
                                        {
                                            if (actor.yspeed > 0)
                                            {
                                                actor.yspeed = 0;
                                            }
                                        }
                                        else
                                        {
                                            actor.desiredPosition.y += 2f;
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }

            for (int s = 0; s < surroundings.Count; s++)
            {
                if (actor.yspeed <= 0f && surroundings[s].y > actor.y + actor.width / 2f)
                {
                    continue;
                    //skip anything above us that we may be accidentally falling through if we overlap into a tile
                }

                // TileData isn't a collision object, so a temporary box of the TileManager tile
                // size is built at each tile's position for CollisionManager.
                CRobject tileBox = new CRobject();

                tileBox.width = TileManager.TileWidth();
                tileBox.height = TileManager.TileHeight();

                // The box is centred on the TileData's position, matching how the obstacles
                // version passes tiles directly.
                tileBox.SetPosition(surroundings[s].GetPosition());

                // Same correction call as the obstacles version, with the temporary box as the
                // tile.
                Vector2 newDesiredPosition = CollisionManager.GetVectorForCollision(actor, tileBox, actor.desiredPosition,actor.GetPosition());

                if (newDesiredPosition != actor.desiredPosition)
                {
                    actor.desiredPosition = newDesiredPosition;

                    if (surroundings[s].x < actor.desiredPosition.x - actor.width / 2f)
                    {
                        actor.AIencounteredwall = true;
                    }
                    else if (surroundings[s].x > actor.desiredPosition.x + actor.width / 2f)
                    {
                        actor.AIencounteredwall = true;
                    }
                    else if (surroundings[s].y > actor.desiredPosition.y + actor.height / 2f)
                    {
                        // Here the ceiling test is strictly above the actor's top, and the
                        // downward nudge is 0.5 units.
                        actor.onCeiling = true;
                        if (!actor.defiesGravity)
                        {
                            actor.desiredPosition.y -= 0.5f;
                            if (actor.yspeed > 0)
                            {
                                actor.yspeed = 0;
                            }
                        }
                    }
                }
            }


        }

        // Final onGround rule matches the obstacles version.
        if (!wasset)
        {
            if (actor.onGround)
            {
                if (!actor.overrideOnGround)
                {
                    actor.onGround = false;
                }
            }
        }
    }

    //dont allow the camera to ever show the off screen area , passed coordinate is adjusted distance of the map to moves, so its inverse
    public void OverrideCenterCamera(Vector2 v)
    {
        // Follows a target only during the intro, while a screen is being viewed, or before
        // landing. Otherwise it just refreshes fog of war for the current view and returns.
        if (isIntroCamera || PauseManager.viewingScreen || !PlanetManager.getInstance().landed)
        {
            // Starts from the target and moves toward the previous centre by cameraMoveSpeed. At 0
            // the camera jumps to the target; at 1 it stays put.
            cameraPos = IntermediatePoint(v, prevCameraPos, PlanetManager.cameraMoveSpeed);
        }
        else
        {
            // Converts the map offset into the fog cell at the view's edge. For example map.x -480
            // gives -floor(-464 / 16) = 29.
            int[] gridpos = new int[2];

            gridpos[0] = -(int)Mathf.Floor((area.map.x + 16) / 16);
            gridpos[1] = -(int)Mathf.Floor((area.map.y + Futile.screen.halfHeight) / 16);

            area.ShowFogOfWarForTilePos(gridpos);

            // After landing this method moves nothing, leaving movement to MoveCamera.
            return;
        }

        // When the mouse comes within one seventh of half the screen of any edge,
        // currentSelections is set to 9999. MoveCamera checks for that value before it will
        // scroll.
        if (avoidDefollow <= 0)
        {
            // With halfWidth 480 the edge band is about 68.6 units wide.
            int dif = 7;
            
            if (area.map.GetLocalMousePosition().x > prevCameraPos.x + Futile.screen.halfWidth - Futile.screen.halfWidth / dif)
            {
                PlanetManager.currentSelections = 9999;
            }
            if (area.map.GetLocalMousePosition().x < prevCameraPos.x - Futile.screen.halfWidth + Futile.screen.halfWidth / dif)
            {
                PlanetManager.currentSelections = 9999;
            }
            if (area.map.GetLocalMousePosition().y > prevCameraPos.y + Futile.screen.halfHeight - Futile.screen.halfHeight / dif)
            {
                PlanetManager.currentSelections = 9999;
            }
            if (area.map.GetLocalMousePosition().y < prevCameraPos.y - Futile.screen.halfHeight + Futile.screen.halfHeight / dif)
            {
                PlanetManager.currentSelections = 9999;
            }
        }
        else
        {
            // Each skipped check uses up one unit of the budget.
            avoidDefollow--;
        }

        // Keeps cameraPos within half a screen of the target horizontally.
        if (cameraPos.x > v.x + Futile.screen.halfWidth)
        {
            cameraPos.x = v.x + Futile.screen.halfWidth;
        }
        else if (cameraPos.x < v.x - Futile.screen.halfWidth)
        {
            cameraPos.x = v.x - Futile.screen.halfWidth;
        }

        // An unset previous centre is replaced by the target, so easing doesn't start from the
        // origin.
        if(prevCameraPos == Vector2.zero)
        {
            prevCameraPos = v;
        }

        //this should help with smooth camera movements

        prevCameraPos = IntermediatePoint(prevCameraPos, cameraPos, 0.15f);

        // The map moves only while the eased centre keeps the view inside the map horizontally,
        // from halfWidth up to mapWidth - halfWidth - 8. Outside that range the map keeps its last
        // x.
        if (prevCameraPos.x > Futile.screen.halfWidth && prevCameraPos.x < area.map.mapWidth - Futile.screen.halfWidth - 8)
        {

            // The map moves opposite to the camera, floored to whole pixels.
            area.map.x = -Mathf.Floor(prevCameraPos.x);

            area.map.currentPos.x = -Mathf.Floor(prevCameraPos.x);
        }
        // Vertical follow needs the centre above half a screen height; the extra -8 matches
        // generateLevel's placement.
        if (prevCameraPos.y > Futile.screen.halfHeight)
        {
            area.map.y = -Mathf.Floor(prevCameraPos.y) - 8f;
            area.map.currentPos.y = area.map.y;
        }

        // A positive map x would show space left of the map, so it is clamped to 0.
        if (area.map.x > 0)
        {
            area.map.x = 0;
            prevCameraPos.x = 0;
        }

        // Keeps the map's y from going so low that the area above the map's top would show.
        if (area.map.y < Futile.screen.halfHeight - area.map.mapHeight - 8f)
        {
            area.map.y = Futile.screen.halfHeight - area.map.mapHeight - 8f;
        }

        // Resyncs the eased centre with the clamped map position, so the next call eases from what
        // is actually shown.
        prevCameraPos.x = -area.map.x;
        prevCameraPos.y = -area.map.y;

        // Background parallax is recomputed from the new map position.
        MoveBackground();

        // Fog refresh for the view after movement, using the same conversion as above.
        int[] gridpos2 = new int[2];

        gridpos2[0] = -(int)Mathf.Floor((area.map.x + 16) / 16);
        gridpos2[1] = -(int)Mathf.Floor((area.map.y + Futile.screen.halfHeight) / 16);

        area.ShowFogOfWarForTilePos(gridpos2);

        // Records that the camera moved this frame.
        movedTheCamera = true;

        // Re-parents TileManager's active container into the map when it sits elsewhere, so tiles
        // scroll with the view.
        if (TileManager.GetActiveContainer().container != area.map)
        {
            area.map.AddChild(TileManager.GetActiveContainer());
        }
    }

    /// <summary>
    /// Centres on v under the same conditions as OverrideCenterCamera; after landing it only
    /// refreshes fog. The mouse-edge check here also requires edge scrolling to be enabled in
    /// settings.
    /// </summary>
    public void centerCamera(Vector2 v)
    {

        // Same gate as OverrideCenterCamera: follow during the intro, while viewing a screen, or
        // before landing.
        if (isIntroCamera || PauseManager.viewingScreen || !PlanetManager.getInstance().landed)
        {
            cameraPos = IntermediatePoint(v, prevCameraPos, PlanetManager.cameraMoveSpeed);
        }
        else
        {
            // Fog is refreshed only when no screen is being viewed.
            if (!PauseManager.viewingScreen)
            {
                int[] gridpos = new int[2];

                gridpos[0] = -(int)Mathf.Floor((area.map.x + 16) / 16);
                gridpos[1] = -(int)Mathf.Floor((area.map.y + Futile.screen.halfHeight) / 16);

                area.ShowFogOfWarForTilePos(gridpos);
            }
            return;
        }

        // cameraPos ends up equal to v, so easing comes only from the 15% step of prevCameraPos
        // below.
        cameraPos = IntermediatePoint(v, prevCameraPos, PlanetManager.cameraMoveSpeed);
        cameraPos = v;
        // Same edge check as OverrideCenterCamera, giving MoveCamera permission to scroll.
        if (avoidDefollow <= 0)// going to stop calling the function when position is changed
        {
            // Without edge scrolling enabled, the mouse never hands control to MoveCamera through
            // this check.
            if(SettingsManager.edgeScrolling)
            {
            int dif = 7;
            if (area.map.GetLocalMousePosition().x > prevCameraPos.x + Futile.screen.halfWidth - Futile.screen.halfWidth / dif)
            {
                PlanetManager.currentSelections = 9999;
            }
            if (area.map.GetLocalMousePosition().x < prevCameraPos.x - Futile.screen.halfWidth + Futile.screen.halfWidth / dif)
            {
                PlanetManager.currentSelections = 9999;
            }
            if (area.map.GetLocalMousePosition().y > prevCameraPos.y + Futile.screen.halfHeight - Futile.screen.halfHeight / dif)
            {
                PlanetManager.currentSelections = 9999;
            }
            if (area.map.GetLocalMousePosition().y < prevCameraPos.y - Futile.screen.halfHeight + Futile.screen.halfHeight / dif)
            {
                PlanetManager.currentSelections = 9999;
            }
            }
        }
        else
        {
            avoidDefollow--;
        }

        // Horizontal limit of half a screen around the target, as in OverrideCenterCamera.
        if (cameraPos.x > v.x + Futile.screen.halfWidth)
        {
            cameraPos.x = v.x + Futile.screen.halfWidth;
        }
        else if (cameraPos.x < v.x - Futile.screen.halfWidth)
        {
            cameraPos.x = v.x - Futile.screen.halfWidth;
        }

        // Unset previous centre replaced by the target before easing.
        if (prevCameraPos == Vector2.zero)
        {
            prevCameraPos = v;
        }

        //this should help with smooth camera movements

        prevCameraPos = IntermediatePoint(prevCameraPos, cameraPos, 0.15f);

        // Map x follows only within the same horizontal range as OverrideCenterCamera.
        if (prevCameraPos.x > Futile.screen.halfWidth && prevCameraPos.x < area.map.mapWidth - Futile.screen.halfWidth - 8)
        {

            area.map.x = -Mathf.Floor(prevCameraPos.x);

            area.map.currentPos.x = -Mathf.Floor(prevCameraPos.x);
        }
        // Vertical follow above half a screen, offset by -8.
        if (prevCameraPos.y > Futile.screen.halfHeight)
        {
            area.map.y = -Mathf.Floor(prevCameraPos.y) - 8f;
            area.map.currentPos.y = area.map.y;
        }

        if (area.map.x > 0)
        {
            area.map.x = 0;
            prevCameraPos.x = 0;
        }

        // Lower clamp on map y, as in OverrideCenterCamera.
        if (area.map.y < Futile.screen.halfHeight - area.map.mapHeight - 8f)
        {
            area.map.y = Futile.screen.halfHeight - area.map.mapHeight - 8f;
        }

        // Eased centre resynced to the clamped map position.
        prevCameraPos.x = -area.map.x;
        prevCameraPos.y = -area.map.y;

        MoveBackground();

        int[] gridpos2 = new int[2];

        gridpos2[0] = -(int)Mathf.Floor((area.map.x + 16) / 16);
        gridpos2[1] = -(int)Mathf.Floor((area.map.y + Futile.screen.halfHeight) / 16);

        area.ShowFogOfWarForTilePos(gridpos2);

        movedTheCamera = true;

        // Keeps TileManager's active container inside the map.
        if (TileManager.GetActiveContainer().container != area.map)
        {
            area.map.AddChild(TileManager.GetActiveContainer());
        }
    }
    /// <summary>
    /// Created in generateLevel from the map's background string. MoveBackground shifts it as the
    /// map scrolls.
    /// </summary>
    FSprite backgroundsprite;
    //MOVE THE BACKGROUND IN LIEU OF THE MAP, FOR CAMERA
    public void MoveBackground()
    {
        //falls in line of X
        float xDist = Mathf.Abs(area.map.x);
        // Uses magnitudes, so the shift depends only on how far the map is scrolled.
        float yDist = Mathf.Abs(area.map.y);
        float width = area.map.mapWidth;
        // Shift is 10 pixels times the scrolled fraction of the map's width. Width 1600 scrolled
        // 480 moves the background 3 pixels left, and a full map width moves it 10.
        float xAmount = (100 / width) * xDist / 10;
        backgroundsprite.x = 0 - xAmount;

        //falls in line of Y
        float height = area.map.mapHeight;
        // Same rule vertically, moving the background down by up to 10 pixels as the map scrolls.
        float yAmoutn = (100 / height) * yDist / 10;
        backgroundsprite.y = 0 - yAmoutn;

    }
    //dont allow the camera to ever show the off screen area , passed coordinate is adjusted distance of the map to moves, so its inverse
    public void MoveCamera(Vector2 v)
    {
        // Player-driven scrolling after landing. Outside the intro and screen views it refreshes
        // fog and starts from the current eased centre, ignoring the passed v.
        if (!isIntroCamera && !PauseManager.viewingScreen)
        {
            int[] gridpos = new int[2];

            gridpos[0] = -(int)Mathf.Floor((area.map.x + 16) / 16);
            gridpos[1] = -(int)Mathf.Floor((area.map.y + Futile.screen.halfHeight) / 16);

            area.ShowFogOfWarForTilePos(gridpos);//this funciton is called in the center camera for the first selection

            // After landing, the passed position is discarded and scrolling starts from
            // prevCameraPos.
            v = prevCameraPos;
        }
        
        
        // A request within 1 unit of cameraPosCurrent becomes the new eased centre outright.
        if (Vector2.Distance(v, cameraPosCurrent) <= 1)
        {
            prevCameraPos = v;
        }

        // From here on every adjustment works on the eased centre.
        v = prevCameraPos;

        bool moved = false;
        
        // Hovering the planet UI disables mouse edge scrolling.
        bool hover = UI_Planets.Hovering();
        
        // Scroll step is halfWidth / 5 times this multiplier. With halfWidth 480 that is 240 units
        // per call when fast, 120 when slow, and half that during fast forward.
        float moveMulti = 2.5f;
        if(!SettingsManager.fastscrollSpeed)
        {
            moveMulti = 1.25f;
        }

        // Fast forward halves the step, which keeps scroll speed steady while the game runs
        // faster.
        if (PUFastForward.FastForward())
        {
            moveMulti /= 2f;
        }

        // Scrolling happens only after landing, not during take-off, and only when
        // currentSelections is 9999. The centering methods and successful scrolls set that value.
        if (PlanetManager.getInstance().landed && !PlanetManager.getInstance().takeOff && PlanetManager.currentSelections == 9999)
        {
            // Mouse edge scrolling needs the mouse on screen, outside the planet UI, and edge
            // scrolling enabled in settings.
            if (MouseManager.MouseIsOnScreen() && !hover)
            {
                if(SettingsManager.edgeScrolling)
                { 
                // Same one-seventh edge band as the centering methods.
                int dif = 7;
                if (area.map.GetLocalMousePosition().x > prevCameraPos.x + Futile.screen.halfWidth - Futile.screen.halfWidth / dif)
                {
                    v.x += Futile.screen.halfWidth / 5f * moveMulti;
                    moved = true;
                }
                if (area.map.GetLocalMousePosition().x < prevCameraPos.x - Futile.screen.halfWidth + Futile.screen.halfWidth / dif)
                {
                    v.x -= Futile.screen.halfWidth / 5f * moveMulti;
                    moved = true;
                }
                if (area.map.GetLocalMousePosition().y > prevCameraPos.y + Futile.screen.halfHeight - Futile.screen.halfHeight / dif)
                {
                    v.y += Futile.screen.halfHeight / 5f * moveMulti;
                    moved = true;
                }
                // The bottom band is raised by the planet UI's height, so the mouse over the UI
                // doesn't scroll down.
                if (area.map.GetLocalMousePosition().y < prevCameraPos.y - Futile.screen.halfHeight + Futile.screen.halfHeight / dif + UI_Planets.Main().height && !UI_Planets.Hovering())
                {
                    v.y -= Futile.screen.halfHeight / 5f * moveMulti;
                    moved = true;
                }
                }
            }
            // Manual control of exactly one selected crewman counts as movement, which blocks the
            // keyboard scrolling below.
            if (PlanetManager.getInstance().manualControl && CrewmenManager.getSelectedCrewmen() != null && CrewmenManager.getSelectedCrewmen().Count==1)
            {
                moved = true;
            }
            // Keys scroll only when the mouse didn't, so both inputs don't add up in one call.
            if (!moved)// A and D
            {
                // Keys are ignored while a text input is active, so typing W, A, S or D doesn't
                // move the view.
                if (!CRTextInput.Active())
                {
                    if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
                    {
                        v.x += Futile.screen.halfWidth / 5f * moveMulti;
                        moved = true;
                    }
                    if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
                    {
                        v.x -= Futile.screen.halfWidth / 5f * moveMulti;
                        moved = true;
                    }
                    if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
                    {
                        v.y += Futile.screen.halfHeight / 5f * moveMulti;
                        moved = true;
                    }
                    if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
                    {
                        v.y -= Futile.screen.halfHeight / 5f * moveMulti;
                        moved = true;
                    }
                }
            }
        }

        // Any scroll keeps currentSelections at 9999, so scrolling stays enabled on later calls.
        if (moved)
        {
            PlanetManager.currentSelections = 9999;
        }

        // Starts from the target and moves 75% of the way back toward the previous centre, keeping
        // only a quarter of each step before the 15% easing below.
        cameraPos = IntermediatePoint(v, prevCameraPos, 0.75f);
        // Horizontal limit of half a screen around the target, with 16 extra units on the left.
        if (cameraPos.x > v.x + Futile.screen.halfWidth)
        {
            cameraPos.x = v.x + Futile.screen.halfWidth;
        }
        else if (cameraPos.x < v.x - Futile.screen.halfWidth - 16f)
        {
            cameraPos.x = v.x - Futile.screen.halfWidth - 16f;
        }

        // Unset previous centre replaced by the target before easing.
        if (prevCameraPos == Vector2.zero)
        {
            prevCameraPos = v;
        }

        //this should help with smooth camera movements

        prevCameraPos = IntermediatePoint(prevCameraPos, cameraPos, 0.15f);

        // Map x follows the eased centre only while the view stays inside the map horizontally.
        if (prevCameraPos.x > Futile.screen.halfWidth && prevCameraPos.x < area.map.mapWidth - Futile.screen.halfWidth)
        {

            area.map.x = -Mathf.Floor(prevCameraPos.x);

            area.map.currentPos.x = -Mathf.Floor(prevCameraPos.x);
        }
        else if(prevCameraPos.x <= Futile.screen.halfWidth && prevCameraPos.x >= area.map.mapWidth - Futile.screen.halfWidth)
        {
            if(prevCameraPos.x > Futile.screen.halfWidth)
            {
                 area.map.x = -Mathf.Floor(Futile.screen.halfWidth);

                area.map.currentPos.x = -Mathf.Floor(Futile.screen.halfWidth);
            }
            else if(prevCameraPos.x >= area.map.mapWidth - Futile.screen.halfWidth)
            {
                 area.map.x = -Mathf.Floor(area.map.mapWidth - Futile.screen.halfWidth);

                area.map.currentPos.x = -Mathf.Floor(area.map.mapWidth - Futile.screen.halfWidth);
            }
        }

        // The eased centre is clamped vertically between the map's top minus half a screen and a
        // floor that leaves room for the planet UI.
        if (prevCameraPos.y > area.map.mapHeight - Futile.screen.halfHeight)
        {
            prevCameraPos.y = area.map.mapHeight - Futile.screen.halfHeight;
        }
        // The lower limit is raised by the UI's height, minus 8, so the bottom of the map can
        // scroll above the UI.
        if (prevCameraPos.y < Futile.screen.halfHeight - UI_Planets.Main().height + 8f)
        {
            prevCameraPos.y = Futile.screen.halfHeight - UI_Planets.Main().height + 8f;
        }
        // Unlike the centering methods, y is always applied here, after clamping.
        area.map.y = -Mathf.Floor(prevCameraPos.y);

        // A positive map x is clamped to 0, keeping the map's left edge at or beyond the screen's.
        if (area.map.x > 0)
        {
            area.map.x = 0;
        }
        // Eased centre resynced to the applied map position.
        prevCameraPos.y = -area.map.y;
        prevCameraPos.x = -area.map.x;

        // Keeps the map's recorded position in step with the values actually used.
        area.map.currentPos.x = area.map.x;
        area.map.currentPos.y = area.map.y;

        int[] gridpos2 = new int[2];

        // Fog refresh for the new view; same cell conversion as the other camera methods.
        gridpos2[0] = -(int)Mathf.Floor((area.map.x + 16) / 16);
        gridpos2[1] = -(int)Mathf.Floor((area.map.y + Futile.screen.halfHeight) / 16);

        area.ShowFogOfWarForTilePos(gridpos2);

        // cameraPos also matches the shown view, so the next call starts with no leftover offset.
        cameraPos.x = -area.map.x;
        cameraPos.y = -area.map.y;

        movedTheCamera = true;

        MoveBackground();

        // Re-parents TileManager's active container into the map if needed.
        if(TileManager.GetActiveContainer().container != area.map)
        {
            area.map.AddChild(TileManager.GetActiveContainer());
        }
    }

    /// <summary>
    /// Starts a shake of the given strength; zero or negative power is ignored. Powers passed here
    /// are scaled by 2.5 before rattleLevel reads them.
    /// </summary>
    public void setAndRattleLevel(float power)
    {
        if (power > 0)
        {
            // For example power 2 gives rattlePower 5 and power 10 gives 25.
            float setRattle = power * 2.5f;
            rattlePower = setRattle;
            rattleLevel();
        }
    }

    //shaking the map a bit. void for updates unfortunately.
    public void rattleLevel()
    {
        // A new shake is set up only when none is running. Each call afterwards applies one random
        // offset step, so the shake lasts as many calls as rattleAmount allows.
        if (isBeingRattled == false && rattleAmount == 0)
        {

            isBeingRattled = true;
            originalPosition = new Vector2(this.x, this.y);

            // Weak shakes under power 5 get three steps per whole unit of power and a +2 strength
            // boost, with at least one step. Power 3 gives 9 steps at strength 5.
            if (rattlePower < 5)
            {
                rattleAmount = ((int)rattlePower) * 3;//used for random range
                rattlePower += 2;
                if (rattleAmount == 0)
                {
                    rattleAmount = 1;
                }
            }
            else
            {
                // Stronger shakes run one step per unit of power; power 25 gives 25 steps.
                rattleAmount = (int)rattlePower;
            }

            // Very strong shakes, power 50 or more, are limited to 20 steps.
            if(rattlePower >=50)
            {
                rattleAmount = 20;
            }
        }

        if (isBeingRattled == true)
        {
            // Offsets are added to the map's current position, so steps accumulate until clamped.
            Vector2 mapVect = area.map.GetPosition();
            // Step size is a fifth of the strength, capped at 10 pixels; strength 25 gives 5.
            float newRattlePower = rattlePower / 5f;
            
            if (newRattlePower > 10f)
            {
                newRattlePower = 10f;
            }
            
            // Range(0, 10) > 5 is true for 6 to 9, so the step is negative 40% of the time.
            if (UnityEngine.Random.Range(0, 10) > 5)//neg or pos
            {
                newRattlePower *= -1;
            }

            // The same roll picks horizontal 40% of the time and vertical otherwise. Ceil rounds
            // the step up, so a -0.4 step moves 0 pixels.
            if (UnityEngine.Random.Range(0, 10) > 5)//horiz or vert
            {
                mapVect.x += Mathf.Ceil(newRattlePower);
            }
            else
            {
                mapVect.y += Mathf.Ceil(newRattlePower);
            }

            // One step used per call.
            rattleAmount--;

            // Keeps the shaken map from moving past its right-hand limit.
            if (mapVect.x < -Mathf.Abs(area.map.mapWidth - Futile.screen.halfWidth))
            {
                mapVect.x = -Mathf.Abs(area.map.mapWidth - Futile.screen.halfWidth);
            }

            // Caps map x at -halfWidth - 8.
            if (mapVect.x > -Futile.screen.halfWidth - 8)
            {
                mapVect.x = -Futile.screen.halfWidth - 8;
            }

            // Keeps the view from moving above the map's top during the shake.
            if (-mapVect.y > area.map.mapHeight - Futile.screen.halfHeight)
            {
                mapVect.y = area.map.mapHeight - Futile.screen.halfHeight;
                mapVect.y *= -1;
            }
            // Keeps the view above the planet UI at the bottom during the shake, using the same
            // floor as MoveCamera.
            if (-mapVect.y < Futile.screen.halfHeight - UI_Planets.Main().height + 8)
            {
                mapVect.y = Futile.screen.halfHeight - UI_Planets.Main().height + 8;
                mapVect.y *= -1;
            }

            // Applies the step directly to the map; the next camera call recomputes the map
            // position from prevCameraPos.
            area.map.x = mapVect.x;
            area.map.y = mapVect.y;

            // When the steps run out, the shake state resets, so the next setAndRattleLevel can
            // start a new one.
            if (rattleAmount == 0)
            {
                isBeingRattled = false;
                rattleAmount = 0;
                rattlePower = 0;
            }
        }
    }
   

    /// <summary>
    /// Moves a selected crewman into the ship when the left button is used while the mouse is over
    /// the ship. The crewman is placed at the mouse position in the ship's map.
    /// </summary>
    public void putPlayerBackInShip(Crewmen player, Ship ship)
    {
        // Acts only when MouseManager reports the left button as used.
        if (MouseManager.useLeft())
        {
            if (player.isSelected)
            {
                // Crew already aboard are left alone.
                if (player.container != ship.map)
                {
                    if (ship.boundingBox().Contains(ship.container.GetLocalMousePosition()))
                    {
                        // Position is set in ship-map coordinates before re-parenting, so the
                        // crewman appears under the cursor inside the ship.
                        player.setTotallyAtPosition(ship.map.GetLocalMousePosition());
                        player.RemoveFromContainer();

                        ship.map.AddChild(player);
                    }
                }
            }
        }
    }


   
    /// <summary>
    /// Handles a crewman's interaction with NPCs and resource nodes while it is on the planet map.
    /// An NPC target is handed to handleNPCInteraction first. Otherwise it starts harvesting when
    /// the crewman reaches its target node, and keeps the use flags on crewman and node consistent.
    /// </summary>
    public void checkPlayerAgainstREsourceNodes(Crewmen player)
    {
        // Crew inside a ship are skipped entirely.
        if(player.container == area.map)
        {
            if(player.itemToUse != "")
            {
                // Targets are ids; when the id belongs to an NPC, the resource loop is skipped
                // this frame.
                NPC npc = GetNPCById(player.itemToUse);
                if(npc != null)
                {
                    PlanetManager.getLevel().handleNPCInteraction(npc, player);
                    return;
                }
            }

        // Nodes under fully opaque fog are skipped, using the same fog index conversion as the
        // special-tile check.
        for (int i = 0; i < area.resources.Count; i++)
        {
            if (PlanetManager.getLevel().area.usesFoW)
            {
                // Row flipped against columnLength plus 1, column plus 2, as in
                // checkPlayerAgainstSpecialTiles.
                int[] gridPos = PlanetManager.getLevel().area.map.getGridPositionForVector(area.resources[i].GetPosition());
                gridPos[1] = PlanetManager.getLevel().area.map.columnLength-gridPos[1];
                    gridPos[1] = gridPos[1] + 1;
                    gridPos[0] = gridPos[0] + 2;

                if (gridPos[0] >= 0 && gridPos[1] >= 0
                    && gridPos[0] < PlanetManager.getLevel().area.fogOfWar.GetLength(0)
                    && gridPos[1] < PlanetManager.getLevel().area.fogOfWar.GetLength(1)
                    && PlanetManager.getLevel().area.fogOfWar[gridPos[0], gridPos[1]] != null
                    && PlanetManager.getLevel().area.fogOfWar[gridPos[0], gridPos[1]].alpha >= 1f)
                {
                    continue;
                }
            }

                // Harvesting starts when an idle crewman targeting a free node has the node's
                // centre inside its box.
                if (!player.inUse && player.itemToUse == area.resources[i].id && !area.resources[i].inUse)
                {
                    if (player.boundingBox().Contains(area.resources[i].GetPosition()))
                    {
                        // A harvest-trip crewman with a full inventory is sent back to the drop
                        // point with target "ship" instead of starting.
                        if (player.goAndHarvest)
                        {
                            if(player.items != null)
                            { 
                        if (player.items.Count >= player.maxItems)
                        {
                            // The "ship" check keeps a crewman already heading back from having
                            // its path reset every frame.
                            if(player.itemToUse != "ship")
                            {
                            player.clearPath();
                            player.stopAll();
                            player.clearUsing();
                            player.itemToUse = "ship";
                            player.addPathPoint(PlanetManager.getLevel().area.dropPoint);
                            player.needsPath = true;
                            return;
                            }
                        }
                            }
                        }

                        // Clears movement and AI so the crewman stays put while harvesting.
                        player.clearAI();
                        player.stopAll();
                        player.clearPath();
                        player.clearTempSprites();

                        // Lines the crewman up with the node's x, keeping its own y.
                        player.setTotallyAtPosition(new Vector2(area.resources[i].x, player.y));
                        player.inUse = true;

                        // Node and crewman now point at each other; updateResourceNodes drives the
                        // harvest from here.
                        area.resources[i].inUse = true;
                        
                        player.itemToUse = area.resources[i].id;
                        area.resources[i].user = player.id;
                        FXObject newEffect = new FXObject();
                        newEffect.callUseResourceEffect();

                        player.AddChild(newEffect);
                        SpecialFX.runSpecialEffect(newEffect);
                        return;
                    }
                }
                else if (player.inUse && area.resources[i].user != player.id && player.itemToUse == area.resources[i].id)
                {
                    // A crewman marked busy on a node another crewman owns stops using it.
                    player.clearUsing();
                    player.stopAll();
                }
                else if (area.resources[i].inUse && area.resources[i].user == player.id && player.itemToUse != area.resources[i].id)
                {
                    // A node still owned by a crewman who has retargeted is released.
                    area.resources[i].clearUser();
                }
                else if (player.inUse && area.resources[i].id == player.itemToUse && area.resources[i].user == player.id && !area.resources[i].inUse)
                {
                    // Restores the node's in-use flag when the owning crewman is still working it.
                    area.resources[i].inUse = true;
                }

                // Final check: a node whose owner targets something else is released.
                if (area.resources[i].user == player.id)
                {
                    if (player.itemToUse != area.resources[i].id)
                    {
                        area.resources[i].clearUser();
                    }
                }
           

        }
        }
    }


    /// <summary>
    /// Per-frame update of resource nodes. It removes unreachable ones, hides fogged ones, handles
    /// hover, and advances harvesting by the owning crewman's loot speed. When a harvest finishes
    /// it hands over the item. Several branches stop the pass with break, leaving later nodes for
    /// the next frame.
    /// </summary>
    public void updateResourceNodes()
    {        
        // Skipped while PlanetEnemyManager blocks updates, and during a tactical pause.
        if (!PlanetEnemyManager.OkToTUpdate())
        {
            return;
        }
        if (PauseManager.tacticalPause)
        {
            return;
        }


        if (area.resources != null)
        {
            for (int i = 0; i < area.resources.Count; i++)
            {

                // Nodes not being harvested hide their progress meter.
                if (!area.resources[i].inUse)
                {
                    area.resources[i].hideMeter();
                }

                // Door checks lower unreachable for harvest trips blocked by locked doors; a node
                // at zero or below is dropped from the list.
                if (area.resources[i].unreachable <= 0)
                {
                    area.resources.RemoveAt(i);
                    // The list changed, so the pass stops.
                    break;
                }

                Vector2 pos = new Vector2(area.resources[i].x, area.resources[i].y);
                bool hiddenInMap = false;

                // With fog of war on, nodes under fully opaque fog are marked hidden.
                if (PlanetManager.getLevel().area.usesFoW)
                {
                    // Uses the map's CopOfgetActorGridposition with only the row flipped, unlike
                    // the +1 and +2 offsets used in the interaction checks.
                    int[] gridPos = PlanetManager.getLevel().area.map.CopOfgetActorGridposition(area.resources[i]);// the copy is the same thing except it doesnt use the square number (the S you see on the map
                    gridPos[1] = PlanetManager.getLevel().area.map.columnLength - gridPos[1];

                    if (gridPos[0] >= 0 && gridPos[1] >= 0
                        && gridPos[0] < PlanetManager.getLevel().area.fogOfWar.GetLength(0)
                        && gridPos[1] < PlanetManager.getLevel().area.fogOfWar.GetLength(1)
                        && PlanetManager.getLevel().area.fogOfWar[gridPos[0], gridPos[1]] != null
                        && PlanetManager.getLevel().area.fogOfWar[gridPos[0], gridPos[1]].alpha >= 1f)
                    {
                        hiddenInMap = true;
                    }
                }
                // hideInMap is written every frame, so it clears as soon as the fog lifts.
                area.resources[i].hideInMap = hiddenInMap;


                // Hover highlight is handled by the node itself.
                area.resources[i].checkForHOverHIghlight();

                // Mouse over a node updates its cursor, and the node is selected when a crewman is
                // selected.
                if (area.resources[i].boundingBox().Contains(area.map.GetLocalMousePosition()))
                {
                    area.resources[i].checkForCursorUpdate(true);

                    if (CrewmenManager.hasSelectedACrewman())
                    {
                        area.resources[i].isSelected = true;
                    }
                }
                else
                {
                    area.resources[i].isSelected = false;
                }

                // A node whose recorded owner now targets something else is released and the pass
                // stops.
                if (area.resources[i].user != "")
                {
                    Crewmen fnd = CrewmenManager.getCrewmanById(area.resources[i].user);
                    if (fnd != null)
                    {
                        if (fnd.itemToUse != area.resources[i].id)
                        {
                            area.resources[i].clearUser();
                            // Stops the pass after releasing; remaining nodes update next frame.
                            break;
                        }
                    }
                }

                // Progress is made only while the owner exists, is busy, and still has the node's
                // centre inside its box. Any other case clears the node's use flag and hides the
                // meter.
                if (area.resources[i].inUse)
                {
                    Crewmen foundCrewman = CrewmenManager.getCrewmanById(area.resources[i].user);
                    
                    if(foundCrewman!= null)
                    {
                        if (foundCrewman.inUse)
                        {
                            if (foundCrewman.boundingBox().Contains(pos))
                            {
                                if (foundCrewman.items != null)
                                {
                                    // Full inventory mid-harvest sends the crewman back to the
                                    // drop point, as in checkPlayerAgainstREsourceNodes.
                                    if (foundCrewman.items.Count >= foundCrewman.maxItems)
                                    {
                                        if(foundCrewman.itemToUse != "ship")
                                        { 
                                        foundCrewman.clearPath();
                                        foundCrewman.stopAll();
                                        foundCrewman.clearUsing();
                                        foundCrewman.itemToUse = "ship";
                                        foundCrewman.addPathPoint(PlanetManager.getLevel().area.dropPoint);
                                        foundCrewman.needsPath = true;
                                        // Stops the pass after redirecting the crewman.
                                        break;
                                        }
                                    }
                                }
                                // Meter grows by the crewman's loot speed each frame.
                                area.resources[i].updateMeter(foundCrewman.lootSpeed);

                                //OFFSCREEN STUFF
                                if(foundCrewman.offScreenEmote != null)
                                {
                                    foundCrewman.offScreenEmote.showHarvesting();
                                }

                                //pull in the map volume a little bit at a time
                                if (!isPositionWithinCamera(area.resources[i].GetPosition()))
                                {
                                    // Harvest audio is 0.15 quieter off screen and at normal
                                    // volume on screen.
                                    area.resources[i].adjustVolume(-0.15f);
                                }
                                else
                                {
                                    area.resources[i].adjustVolume(0);
                                }

                                // When the node reports it is ready, the item is given, messages
                                // and effects play, the crewman is freed, and the node is removed
                                // from the list and display.
                                if (area.resources[i].pleaseTakeItem)
                                {
                                    // Objective nodes count toward objectiveCurrent with no cap.
                                    if (area.resources[i].isObjective)
                                    {
                                            objectiveCurrent++;
                                    }

                                    // The item is added before the messages below, which read the
                                    // last entry in the crewman's inventory.
                                    foundCrewman.addItemToInventory(area.resources[i].getInventoryItem());

                                    TextFX effect = new TextFX("+item", Vector2.zero, UnityEngine.Color.cyan);
                                    foundCrewman.AddChild(effect);
                                    SpecialFX.runTextEffect(effect);

                                    FXObject puff = new FXObject();
                                    puff.callGetItemEffect();
                                    foundCrewman.AddChild(puff);
                                    SpecialFX.runSpecialEffect(puff);
                                    // Same pickup text goes to the HUD and to the minor-updates
                                    // panel.
                                    TextAlertManager.newHUDdetailstring(foundCrewman.firstName + " " + foundCrewman.lastName + " picked up " + foundCrewman.items[foundCrewman.items.Count - 1].itemName);

                                    UI_MinorUpdates.NewUpdate(foundCrewman.firstName + " " + foundCrewman.lastName + " picked up " + foundCrewman.items[foundCrewman.items.Count - 1].itemName);

                                    // Frees the crewman for new orders.
                                    foundCrewman.clearUsing();
                                    foundCrewman.clearAI();
                                    foundCrewman.stopAll();
                                    foundCrewman.yspeed = 0f;
                                    area.resources[i].clearUser();
                                    area.resources[i].RemoveFromContainer();
                                    area.resources[i].RemoveAllChildren();
                                    // Removes by index, which is why the pass ends with break
                                    // below.
                                    area.resources.RemoveAt(i);

                                    if(foundCrewman.offScreenEmote != null)
                                    {
                                        foundCrewman.offScreenEmote.showGrabItem();
                                    }

                                    // A 1-in-1000 roll for a trait. Range(0, 100) > 50 picks
                                    // grabby 49% of the time and butterfingers otherwise.
                                    if (UnityEngine.Random.Range(0, 1000) == 337)
                                    {
                                        if (UnityEngine.Random.Range(0, 100) > 50)
                                        {
                                            foundCrewman.addTrait(new Trait_grabby());
                                        }
                                        else
                                        {
                                            foundCrewman.addTrait(new Trait_butterfingers());
                                        }
                                    }

                                    // During tutorial level 0 the collected item is cleared from
                                    // the inventory again.
                                    if (TutorialManager.TutorialComplete() == false)
                                    {
                                        if (TutorialManager.TutorialLevel() == 0)
                                        {
                                            foundCrewman.items.Clear();
                                        }
                                    }

                                    // The node list changed, so the pass stops.
                                    break;
                                }
                            }
                            else
                            {
                                // The owner has moved off the node, so harvesting pauses and the
                                // meter hides.
                                area.resources[i].inUse = false;
                                area.resources[i].hideMeter();
                            }
                        }
                        else
                        {
                            area.resources[i].inUse = false;
                            area.resources[i].hideMeter();
                        }
                    }
                    else
                    {
                        area.resources[i].inUse = false;
                        area.resources[i].hideMeter();
                    }

                }
                area.resources[i].update();
                area.resources[i].collided = false;
            }
        }
    }
    
    /// <summary>
    /// Drives the final level. It counts lastLevelCounter down, then spawns five allied ships with
    /// crews and fires the reinforcements event. It then opens the finale dialogue when the first
    /// enemy's health falls to 10 or less.
    /// </summary>
    public void LastLevelUpdates()
    {
        // -1986 switches off the countdown and spawning; the dialogue check below still runs.
        if(lastLevelCounter != -1986f)
        { 
        // Positive counts, other than the 999 marker, fall by 0.1 per second at modspeed 1, so a
        // count of 1 lasts about 10 seconds.
        if(lastLevelCounter > 0f && lastLevelCounter != 999f && lastLevelCounter != -999f)
        {
            lastLevelCounter -= 0.1f *SettingsManager.modspeed* Time.deltaTime;
        }
            else
        {

                // Spawning happens once the count is at or below zero, provided it is neither the
                // idle value -999 nor the finished marker 999.
                if (lastLevelCounter != 999f)
                {
                    if (lastLevelCounter <= 0f)
                    {
                        if (lastLevelCounter != -999f)
                        {
                            // Each allied ship is generated, marked "nosave", added to the fleet
                            // and the map, and crewed with generated crew equipped in its own
                            // style.
                            Ship_anoa_corvette anoa = new Ship_anoa_corvette();

                            anoa.actuallyGenerateTheShip();
                            // The "nosave" id marks these ships apart from the player's fleet
                            // entries.
                            anoa.id = "nosave";
                            // Starts at the first fleet ship's sort order; it is lowered once the
                            // ship is on the map.
                            anoa.sortZ = ShipManager.getShipByIndex(0).sortZ;
                            anoa.MoveToBack();

                            // The ship must be in the fleet before its index is read for
                            // setCurrentShip.
                            ShipManager.addAShipToFleet(anoa);

                            int anoashipindex = ShipManager.getShipsIndex(anoa);
                            // Three crew for this ship; engine graphics are run on each pass.
                            for (int i = 0; i < 3; i++)
                            {
                                anoa.RunEngineGraphics(0.0f);

                                Crewmen clone = CrewGenerator.generateRandomAnoa();
                                clone.swapHelmet(new ARMORtribal_helmet());
                                clone.swapChestpeice(new ARMORtribal_chest());
                                clone.swapLeggings(new ARMORtribal_legs());
                                clone.swapGun(new Spear());
                                clone.setCurrentShip(anoa, anoashipindex);
                                CrewmenManager.addCrewmanToGame(clone);

                                // Race is overwritten after the crewman is added to the game.
                                clone.race = "n/a";
                            }

                            anoa.MoveToBack();

                            // Placed 64 units right of and 228 above the drop point, behind the
                            // player's ship.
                            PlanetManager.getLevel().area.map.AddChild(anoa);
                            anoa.sortZ = -1;
                            anoa.x = area.dropPoint.x + (32*2);
                            anoa.y = area.dropPoint.y + 228f;

                            // Second ship, 96 units left of and 260 above the drop point; its
                            // middle crewman gets hazmat armour.
                            Ship_suna_cruiser suna = new Ship_suna_cruiser();

                            suna.actuallyGenerateTheShip();
                            suna.id = "nosave";
                            suna.sortZ = ShipManager.getShipByIndex(0).sortZ;
                            suna.MoveToBack();

                            ShipManager.addAShipToFleet(suna);

                            int sunashipindex = ShipManager.getShipsIndex(suna);

                            for (int i = 0; i < 3; i++)
                            {
                                Crewmen clone = CrewGenerator.generateRandomSuna();
                                suna.RunEngineGraphics(0.0f);
                                if (i == 1)
                                {
                                    clone.swapChestpeice(new ARMORhazmat_chest());
                                    clone.swapLeggings(new ARMORhazmat_legs());
                                }
                                clone.swapGun(new OldLasGun());

                                clone.setCurrentShip(suna, sunashipindex);
                                CrewmenManager.addCrewmanToGame(clone);
                                clone.race = "n/a";
                            }

                            PlanetManager.getLevel().area.map.AddChild(suna);
                            suna.MoveToBack();
                            suna.sortZ = -1;
                            suna.x = area.dropPoint.x - (32 * 3);
                            suna.y = area.dropPoint.y + 260f;


                            // Third ship, 200 left of and 300 above the drop point, with three
                            // crew.
                            ship_kaidun_corvette kaidun = new ship_kaidun_corvette();

                            kaidun.actuallyGenerateTheShip();
                            kaidun.id = "nosave";
                            kaidun.sortZ = ShipManager.getShipByIndex(0).sortZ;

                            ShipManager.addAShipToFleet(kaidun);

                            int kaidunshipindex = ShipManager.getShipsIndex(kaidun);
                            for (int i = 0; i < 3; i++)
                            {
                                Crewmen clone = CrewGenerator.generateRandomKaidun();
                                kaidun.RunEngineGraphics(0.0f);
                                clone.swapChestpeice(new ARMORholy_chest());
                                clone.swapLeggings(new ARMORholy_legs());
                                if (i == 1)
                                {
                                    clone.swapHelmet(new ARMORholy_helmet());
                                }
                                clone.swapGun(new LasPistol());
                                clone.setCurrentShip(kaidun, kaidunshipindex);

                                CrewmenManager.addCrewmanToGame(clone);
                                clone.race = "n/a";
                            }

                            PlanetManager.getLevel().area.map.AddChild(kaidun);
                            kaidun.MoveToBack();
                            kaidun.sortZ = -1;
                            kaidun.x = area.dropPoint.x - 200f;
                            kaidun.y = area.dropPoint.y + 300f;

                            // Fourth ship, 192 right of and 330 above the drop point, with two
                            // crew: one with a flamethrower and one with a goo gun.
                            Ship_kursha_fighter kursha = new Ship_kursha_fighter();

                            kursha.actuallyGenerateTheShip();
                            kursha.id = "nosave";
                            kursha.sortZ = ShipManager.getShipByIndex(0).sortZ;

                            ShipManager.addAShipToFleet(kursha);

                            int kurshashipindex = ShipManager.getShipsIndex(kursha);
                            for (int i = 0; i < 2; i++)
                            {
                                Crewmen clone = CrewGenerator.generateRandomKursha();
                                kursha.RunEngineGraphics(0.0f);
                                if (i == 0)
                                {
                                    clone.swapChestpeice(new ARMORfreeze_chest());
                                    clone.swapLeggings(new ARMORfreeze_legs());
                                    clone.swapHelmet(new ARMORfreeze_legs());
                                }

                                if (i == 0)
                                {
                                    clone.swapGun(new Flamethrower());
                                }
                                else
                                {
                                    clone.swapGun(new GooGun());
                                }

                                clone.setCurrentShip(kursha, kurshashipindex);
                                CrewmenManager.addCrewmanToGame(clone);
                                clone.race = "n/a";
                            }

                            PlanetManager.getLevel().area.map.AddChild(kursha);
                            kursha.sortZ = -0.5f;
                            kursha.MoveToBack();
                            kursha.x = area.dropPoint.x + (32*6);
                            kursha.y = area.dropPoint.y + 330f;


                            // Fifth ship, 220 left of and 345 above the drop point, with two
                            // armoured crew.
                            ship_human_fighter1 hu = new ship_human_fighter1();

                            hu.actuallyGenerateTheShip();
                            hu.id = "nosave";
                            hu.sortZ = ShipManager.getShipByIndex(0).sortZ;

                            ShipManager.addAShipToFleet(hu);

                            int huashipindex = ShipManager.getShipsIndex(hu);
                            for (int i = 0; i < 2; i++)
                            {
                                hu.RunEngineGraphics(0.0f);
                                Crewmen clone = CrewGenerator.generateRandomHuman();
                                clone.swapChestpeice(new ARMORstandardarmor_chest());
                                clone.swapLeggings(new ARMORstandardarmor_legs());
                                clone.swapHelmet(new ARMORstandardarmor_helmet());
                                clone.swapGun(new HandGun());
                                clone.setCurrentShip(hu, huashipindex);
                                CrewmenManager.addCrewmanToGame(clone);

                                clone.race = "n/a";
                            }

                            PlanetManager.getLevel().area.map.AddChild(hu);
                            hu.sortZ = -0.5f;
                            hu.MoveToBack();
                            hu.x = area.dropPoint.x - 220f;
                            hu.y = area.dropPoint.y + 345f;

                            // Runs the event tied to the arrival.
                            EventsManager.GenerateAndRunEventByString("reinforcements");

                            // The player's ship drops to sortZ -2, behind the new ships at -1 and
                            // -0.5.
                            PlanetManager.getship().sortZ = -2;

                            // 999 marks the spawn as done, so it never repeats.
                            lastLevelCounter = 999f;


                            // Fleet ships from index 1 onward get their crews settled: ten gravity
                            // and collision steps each, so crew rest on their ship's floor before
                            // play resumes.
                            for (int i = 1; i < ShipManager.getAllShips().Count; i++)
                            {
                                foreach(Crewmen c in CrewmenManager.getAllCrewmen())
                                {
                                    if(c.container == ShipManager.getShipByIndex(i).map)
                                    {
                                        // Ten steps let the crew fall and settle in a single call.
                                        for(int n = 0; n < 10; n++)
                                        {
                                            c.Gravity();
                                            ShipManager.checkCollisionWithActor(c);
                                            c.SetAtDesiredPosition();
                                        }
                                    }
                                }
                            }




                        }
                    }
                }
        }
        }

        // The finale dialogue opens only while no comms window is showing and at least one enemy
        // exists.
        if (!UI_Comms.Active())
        {
            if (PlanetEnemyManager.GetAllEnemies().Count > 0)
            {
                // An enemy with id "itsover" has already finished, so it is skipped.
                if (!PlanetEnemyManager.GetAllEnemies()[0].id.Equals("itsover"))
                {


                    // Triggers at 10 health or less on the first enemy in the list.
                    if (PlanetEnemyManager.GetAllEnemies()[0].getHealth() <= 10)
                    {
                        // The "finalemod" enemy created by updateNPCS opens its dialogue once; its
                        // user field becomes "finale2" to mark that.
                        if (PlanetEnemyManager.GetAllEnemies()[0].id.Equals("finalemod"))
                        {
                            if (PlanetEnemyManager.GetAllEnemies()[0].user != "finale2")
                            {
                                CommData n = new CommData();
                                // Dialogue is read from the NPC dialogue XML by the enemy's id.
                                n.dialoagueForId(PlanetEnemyManager.GetAllEnemies()[0].id, "Assets/Resources/Levels/npcdialogue.xml", "//NPCS/talkers/dialogue[@id='");
                                UI_Comms yea = new UI_Comms(n);
                                yea.AddNPCS(PlanetEnemyManager.GetAllEnemies()[0], CrewmenManager.getAllCrewmen()[0]);
                                Futile.stage.AddChild(yea);
                                yea.sortZ = 1000;

                                PlanetEnemyManager.GetAllEnemies()[0].xspeed = 0f;
                                PlanetEnemyManager.GetAllEnemies()[0].yspeed = 0f;
                                CrewmenManager.getAllCrewmen()[0].clearUsing();

                                // The enemy targets the first crewman, and that crewman's own
                                // orders are cleared before and after.
                                PlanetEnemyManager.GetAllEnemies()[0].itemToUse = CrewmenManager.getAllCrewmen()[0].id;

                                CrewmenManager.getAllCrewmen()[0].clearUsing();
                                // Marker preventing the dialogue from reopening on later frames.
                                PlanetEnemyManager.GetAllEnemies()[0].user = "finale2";
                            }
                        }
                        else if (PlanetEnemyManager.GetAllEnemies()[0].id.Equals("finalefinal"))
                        {
                            // The "finalefinal" enemy opens its own dialogue when its user isn't
                            // "finale3".
                            if (PlanetEnemyManager.GetAllEnemies()[0].user != "finale3")
                            {
                                CommData n = new CommData();
                                n.dialoagueForId(PlanetEnemyManager.GetAllEnemies()[0].id, "Assets/Resources/Levels/npcdialogue.xml", "//NPCS/talkers/dialogue[@id='");
                                UI_Comms yea = new UI_Comms(n);
                                yea.AddNPCS(PlanetEnemyManager.GetAllEnemies()[0], CrewmenManager.getAllCrewmen()[0]);
                                Futile.stage.AddChild(yea);
                                yea.sortZ = 1000;

                                PlanetEnemyManager.GetAllEnemies()[0].xspeed = 0f;
                                PlanetEnemyManager.GetAllEnemies()[0].yspeed = 0f;
                                CrewmenManager.getAllCrewmen()[0].clearUsing();

                                PlanetEnemyManager.GetAllEnemies()[0].itemToUse = CrewmenManager.getAllCrewmen()[0].id;

                                CrewmenManager.getAllCrewmen()[0].clearUsing();
                            }
                        }
                    }




                }
            }
        }
    }

    /// <summary>
    /// Per-frame update of the level's NPCs. It handles pathing, and turns NPCs into enemies, the
    /// finale boss or hire candidates. Ordinary NPCs get hover, AI, gravity, collision and door
    /// checks. Hired or deleted NPCs are collected and removed after the loop so indices stay valid
    /// while walking.
    /// </summary>
    public void updateNPCS()
    {
        // Skipped while PlanetEnemyManager blocks updates, and whenever a comms window is active.
        if (!PlanetEnemyManager.OkToTUpdate())
        {
            return;
        }

        if (area.npcs != null && area.npcs.Count > 0 && !UI_Comms.Active())
        {
            // Created lazily; holds NPCs to take out of the list after the loop.
            List<NPC> hirees = null;
            
            for (int i = 0; i < area.npcs.Count; i++)
            {
                //UPDATE PATH
                if (area.npcs[i].getPathCount() > 0 && !area.npcs[i].needsPath && !area.npcs[i].isWalker)
                {
                    // NPCs following a computed path are checked against crewmen for movement.
                    CrewmenManager.CheckAnyCrewmanForMove(area.npcs[i]);
                }

                // A pending path is rebuilt with A* from the nearest ground tile under the NPC to
                // the first queued point, both raised 16 units.
                if (area.npcs[i].needsPath && !area.npcs[i].isWalker)//needs path starts from zero.
                {
                    // The first queued point is read before clearPath empties the list.
                    Vector2 newpos = area.npcs[i].getPathVectFromIndex(0);
                    newpos.y += 16f;
                    area.npcs[i].stopAll();
                    area.npcs[i].clearPath();
                    AStar ai = new AStar();

                    // Starting from the nearest ground tile keeps the search from starting on a
                    // tile the NPC isn't standing on.
                    Vector2 pos = area.map.getClosestGroundTileToClick(area.npcs[i].GetPosition(), area.obstacles);//fix starting on red arrow

                    pos.y += 16f;
                    // A* uses the map, obstacles, ladders and special tiles to build the path.
                    ai.GeneratePath(area.npcs[i], pos, newpos, area.map, area.obstacles, area.getLadders(), area.getSpecialTiles());
                    // Marks the path as built; isSelected is set so the NPC follows it.
                    area.npcs[i].needsPath = false;
                    area.npcs[i].isWalker = false;
                    area.npcs[i].isSelected = true;
                }

                // An NPC set to turn hostile does so when its area's planet level equals
                // hostileTrigger. It becomes an Enemy of quality 3 and the method returns, since
                // the list changed.
                if (area.npcs[i].flipsHOstileOnPL)
                {
                    // An exact level match is required, as with the door and tile triggers.
                    if (StatsAndModiferManager.getPlanetZoneLevel(area.level).Equals(area.npcs[i].hostileTrigger))
                    {
                        CRactor c = area.npcs[i];
                        c.RemoveFromContainer();
                        Enemy e = new Enemy();
                        area.map.AddChild(e);
                        // The enemy copies itself from the NPC after being added to the map.
                        e.CreateSelfFromActor(c);
                        // The enemy is given quality 3.
                        e.quality = 3;
                        PlanetEnemyManager.addEnemyToTheList(e);

                        // The list changed, so the method returns after picking a direction.
                        area.npcs.Remove(area.npcs[i]);
                        // Range(0, 100) > 50 sends the enemy forward 49% of the time and backward
                        // otherwise.
                        if (UnityEngine.Random.Range(0, 100) > 50)
                        {
                            e.moveForward = true;
                        }
                        else
                        {
                            e.moveBackward = true;
                        }
                        // Ends the update for this frame.
                        return;
                    }
                }
                else if (area.npcs[i].pathsOnPL)
                {
                    // An NPC set to walk on planet level heads, when the level matches, to the
                    // ground tile under the NPC named by idpath. The flag clears, so this happens
                    // once.
                    if (StatsAndModiferManager.getPlanetZoneLevel(area.level).Equals(area.npcs[i].pathTrigger))
                    {
                        // Cleared first, so a missing target still stops this from repeating.
                        area.npcs[i].pathsOnPL = false;

                        if (!area.npcs[i].idpath.Equals(""))
                        {
                            // The target is found by id among the level's NPCs; with no match the
                            // NPC just stops.
                            NPC gotoP = GetNPCById(area.npcs[i].idpath);
                            area.npcs[i].stopAll();
                            area.npcs[i].clearPath();
                            if (gotoP != null)
                            {
                                // The destination is the ground tile under the target, raised 16
                                // units and snapped to ground again. needsPath makes the A* branch
                                // above build the route.
                                Vector2 newgoto = area.map.getClosestGroundTileToClick(gotoP.GetPosition(), area.obstacles);
                                newgoto.y += 16;
                                area.npcs[i].addPathPoint(area.map.getClosestGroundTileToClick(newgoto, area.obstacles));
                                area.npcs[i].needsPath = true;
                                area.npcs[i].isWalker = false;
                            }
                        }
                    }
                }

                // NPCs marked "delete" are collected for removal after the loop.
                if (area.npcs[i].user == "delete")
                {
                    if (hirees == null)
                    {
                        hirees = new List<NPC>();
                    }
                    // The crew icon is set up before removal.
                    area.npcs[i].crewIcon();
                    hirees.Add(area.npcs[i]);
                    // Skips the rest of the update for this NPC.
                    continue;
                }
                else
                {
                    // An NPC with id "hostile" becomes a chasing Enemy with a random numeric id
                    // and random direction. During early tutorial levels its health is set to 0.4.
                    if (area.npcs[i].id == "hostile")
                    {
                        CRactor tof = area.npcs[i];
                        tof.RemoveFromContainer();
                        Enemy e = new Enemy();
                        // Chasing on, with awareness 128.
                        e.canChase = true;
                        e.Awareness = 128f;
                        area.map.AddChild(e);
                        e.CreateSelfFromActor(tof);
                        // Random id from 0 to 999999.
                        e.id = UnityEngine.Random.Range(0, 1000000).ToString();
                        PlanetEnemyManager.addEnemyToTheList(e);
                        
                        area.npcs.Remove(area.npcs[i]);
                        if (UnityEngine.Random.Range(0, 100) > 50)
                        {
                            e.moveForward = true;
                        }
                        else
                        {
                            e.moveBackward = true;
                        }

                        // Tutorial levels below 4 set the enemy's health to 0.4.
                        if(!TutorialManager.TutorialComplete())
                        { 
                            if (TutorialManager.TutorialLevel() < 4)
                            {
                                e.setHealth(0.4f);
                            }
                        }

                        // The list changed, so the update ends.
                        return;
                    }
                    else if (area.npcs[i].user == "finale")
                    {
                        // A "finale" NPC becomes the General enemy at its position with id
                        // "finalemod". A huge explosion plays and every crewman on the map is
                        // knocked back. LastLevelUpdates later opens this enemy's dialogue.
                        General tof = new General();

                        tof.setTotallyAtPosition(area.npcs[i].GetPosition());
                        tof.sortZ = 6f;

                        area.map.AddChild(tof);

                        PlanetEnemyManager.addEnemyToTheList(tof);

                        area.npcs[i].RemoveAllChildren();
                        area.npcs[i].RemoveFromContainer();
                        // Removed by index, followed by return below.
                        area.npcs.RemoveAt(i);



                        FXObject t = new FXObject();
                        t.callHugeExplode();
                        t.x = tof.x;
                        t.y = tof.y;
                        area.map.AddChild(t);
                        SpecialFX.runSpecialEffect(t);

                        // Knockback source sits 16 units right of each crewman, so all are pushed
                        // left with force 20.
                        foreach (Crewmen c in CrewmenManager.getAllCrewmen())
                        {
                            if (c.container == area.map)
                            {
                                c.addKnockBack(new Vector2(c.x + 16, c.y), 20f);
                            }
                        }

                        // LastLevelUpdates uses this id to pick the dialogue.
                        tof.id = "finalemod";

                        return;
                    }
                    else  if (area.npcs[i].user == "hire")//convert me into a crew/hire pool
                    {
                        
                    // "hire" NPCs are prepared as hire candidates and collected.
                    if (hirees == null)
                    {
                        hirees = new List<NPC>();
                    }

                        // Blank, null or single-space first names are replaced with the name of a
                        // generated human, which is then discarded.
                        if(area.npcs[i].firstName == null || area.npcs[i].firstName == "" || area.npcs[i].firstName == " ")
                        {
                            Crewmen bll = CrewGenerator.generateRandomHuman();

                            area.npcs[i].firstName = bll.firstName;
                            area.npcs[i].lastName = bll.lastName;

                            bll.RemoveAllChildren();
                            bll.RemoveFromContainer();
                            bll = null;
                        }


                    // Specific ids get fixed names.
                    if(area.npcs[i].id == "internetjanitor")
                    {
                            area.npcs[i].firstName = "Internet";
                            area.npcs[i].lastName = "Janitor";
                    }
                    else if(area.npcs[i].id == "iraelas")
                    {
                            area.npcs[i].firstName = "Iraelas";
                            area.npcs[i].lastName = "";
                    }
                    else if(area.npcs[i].id == "blackdog")
                    {
                            area.npcs[i].firstName = "Black";
                            area.npcs[i].lastName = "Dog";
                    }
                        else if (area.npcs[i].id == "yellowdog")
                        {
                            area.npcs[i].firstName = "Yellow";
                            area.npcs[i].lastName = "Dog";
                        }

                        area.npcs[i].crewIcon();

                         // Robot, sholdro and drone races can't equip armour or guns.
                         if(area.npcs[i].race == "robot" || area.npcs[i].race == "sholdro" || area.npcs[i].race == "drone")
                        {
                            area.npcs[i].canEquipArmor = false;
                            area.npcs[i].canEquipGuns = false;

                            if(area.npcs[i].race == "robot")
                            {
                                // Hiring a robot sets an achievement.
                                SteamConnector.SetAchievements("achievement_07");
                            }
                        }

                        // Collected for the hire pool after the loop.
                        hirees.Add(area.npcs[i]);

                        continue;
                    }
                    else
                    {
                                //<<<CLICKABLE EYES
                                    if (CrewmenManager.hasSelectedACrewman())
                                    {
                                        // With a crewman selected, hovering an interactive NPC
                                        // whose counter is below 1 adds 2 to its counter.
                                        if (area.npcs[i].container != null)
                                        {
                                            if (area.npcs[i].canInteract)
                                            {

                                                // For example a counter of 0 becomes 2; 1 or more is
                                                // left alone.
                                                if(area.npcs[i].counter < 1)
                                                { 

                                                if (area.npcs[i].boundingBox().Contains(area.npcs[i].container.GetLocalMousePosition()))
                                                {
                                                        area.npcs[i].counter += 2;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    //>>>
                                    area.npcs[i].checkForHOverHIghlight();
                        // Hover highlight and selector update every frame for ordinary NPCs.
                        area.npcs[i].UpdateSelector();

                         // Talkers, traders, agencies and shipyards update the cursor on hover. A
                         // left release over any ordinary NPC shows a friendly-person note.
                         if (area.npcs[i].boundingBox().Contains(area.map.GetLocalMousePosition()))//can change to camera
                        {
                            if (area.npcs[i].isTalk || area.npcs[i].isTrader || area.npcs[i].isAgency || area.npcs[i].isShipyard)//do crewselect
                            {
                                area.npcs[i].checkForCursorUpdate(true);
                            }

                            // Shows the friendly note on left release over the NPC.
                            if (Input.GetMouseButtonUp(0))
                            {
                                TextAlertManager.newHUDdetailstring("This person appears to be friendly");
                            }
                        }

                        // NPCs not in conversation update, fall, walk, collide with the map and
                        // doors, then apply their desired position.
                        if (!area.npcs[i].isTalking)
                        {

                            area.npcs[i].update();
                            area.npcs[i].Gravity();
                            // Walker NPCs run their own AI first.
                            if (area.npcs[i].isWalker)
                            {
                                area.npcs[i].walkerAI();
                            }

                            // Walkers steer left or right toward their first path point. Any wall
                            // contact clears the path.
                            if (area.npcs[i].getPath().Count > 0 && area.npcs[i].isWalker)
                            {
                                if (area.npcs[i].getPathVectFromIndex(0).x > area.npcs[i].x)
                                {
                                    area.npcs[i].goRight(area.npcs[i].getPathVectFromIndex(0));
                                }
                                else if (area.npcs[i].getPathVectFromIndex(0).x < area.npcs[i].x)
                                {
                                    area.npcs[i].goLeft(area.npcs[i].getPathVectFromIndex(0));
                                }

                                // Drops path points the NPC has already passed.
                                area.npcs[i].checkIfPointPassed();

                                // A wall hit ends the walk.
                                if (area.npcs[i].AIencounteredwall)
                                {
                                    area.npcs[i].clearPath();
                                    area.npcs[i].stopAll();
                                }
                            }

                            // Giants skip map collision here.
                            if (!area.npcs[i].isGiant())
                            {
                                checkAndResolveMapCollision(area.npcs[i]);
                            }

                            // Plain NPCs draw at sortZ 3, while traders, agencies and shipyards
                            // draw at 2; the value is written only when it differs.
                            if (!area.npcs[i].isTrader && !area.npcs[i].isShipyard && !area.npcs[i].isAgency && area.npcs[i].sortZ != 3)
                            {
                                area.npcs[i].sortZ = 3;
                            }
                            else if (area.npcs[i].isTrader && area.npcs[i].sortZ != 2)
                            {
                                area.npcs[i].sortZ = 2;
                            }
                            else if (area.npcs[i].isAgency && area.npcs[i].sortZ != 2)
                            {
                                area.npcs[i].sortZ = 2;
                            }
                            else if (area.npcs[i].isShipyard && area.npcs[i].sortZ != 2)
                            {
                                area.npcs[i].sortZ = 2;
                            }

                            //deal with chancelling doors here

                            checkActorAgainstDoors(area.npcs[i]);


                            // Applies the position computed by gravity and collision.
                            area.npcs[i].SetAtDesiredPosition();
                        }
                        else if (UI_Comms.Active())
                        {

                           if(area.npcs[i].isSelected)
                            {
                                area.npcs[i].isSelected = false;
                                area.npcs[i].update();
                            }


                        }
                        else
                        {
                            // An NPC still flagged as talking after comms closed is reset.
                            area.npcs[i].isTalking = false;
                        }
                    }
                }
            }

            // Hirees are removed after the loop so indices stay valid while walking the list.
            if(hirees != null)
            {
                if(hirees.Count > 0)
                {
                    // Each collected NPC leaves the level's list.
                    foreach (NPC n in hirees)
                    {
                        area.npcs.Remove(n);
                        // "delete" NPCs are removed from display and lose their drop pod; "hire"
                        // NPCs join the hire pool.
                        if (n.user != "hire")
                        {
                            n.RemoveAllChildren();
                            n.RemoveFromContainer();
                            n.clearDropPod();
                        }
                        else
                        {
                        // Unique hirees are recorded so they don't appear again.
                        if(n.unique)
                        {
                                StatsAndModiferManager.addIDtoUniqueIds(n.id);
                        }

                        // Added to the hire pool with its select text cleared.
                        CrewmenManager.addCrewToHire(n);
                        n.setSelectText("");
                            // Detached when it isn't on this level's map.
                            if (n.container != area.map)
                            {                             
                                n.RemoveFromContainer();
                            }

                            n.alpha = 1f;

                        TextAlertManager.newHUDdetailstring("Hired " + n.firstName + " " + n.lastName);

                        UI_MinorUpdates.NewUpdate("Hired " + n.firstName + " " + n.lastName);

                        }
                       
                    }
                    // Cleared after processing.
                    hirees.Clear();
                }
            }
        }
    }

    /// <summary>
    /// Returns the first NPC with the given id, or null when the list is null, empty or has no
    /// match.
    /// </summary>
    public NPC GetNPCById(string id)
    {
        if(area.npcs != null)
        {
            if(area.npcs.Count > 0)
            {
                for(int i = 0; i < area.npcs.Count; i++)
                {
                    if (area.npcs[i].id == id)
                    {
                        return area.npcs[i];
                    }
                }
            }
        }
        return null;
    }
    
    /// <summary>
    /// Runs a crewman's interaction with an NPC. While comms are active it only handles E to end
    /// the talk and returns true. Otherwise, with the crewman's centre inside the NPC, it opens the
    /// trade, talk, shipyard or agency screen in that priority order. Returns false when none
    /// applies.
    /// </summary>
    public bool handleNPCInteraction(NPC npc, Crewmen p)
    {
        // Any active comms window means the interaction is handled; no new screen opens.
        if(UI_Comms.Active())
        {
            // E ends the talk. If the NPC's target is this crewman, both clear their use;
            // otherwise the comms window is closed.
            if(Input.GetKeyUp(KeyCode.E))
            {
                // Both sides are freed when the NPC was talking to this crewman.
                if(npc.itemToUse == p.id)
                {
                    p.clearUsing();
                    npc.clearUsing();
                }
                else
                {
                    // Closes the comms window and clears the NPC's talking flag.
                    if(UI_Comms.Active())
                    {
                        UI_Comms.Clear();
                        npc.isTalking = false;
                    }
                }
            }

            // True tells the caller the interaction is handled.
            return true;
        }
        // The crewman's centre must be inside the NPC's box.
        if (npc.boundingBox().Contains(p.GetPosition()))
        {
            // Traders open a trade screen stocked with the NPC's items and wanted list. Both
            // sides' use is then cleared, so the screen opens only once.
            if (npc.isTrader)
            {
                p.xspeed = 0f;
                p.yspeed = 0f;
                UI_Trade trade = new UI_Trade(false,true,false, p, npc);

                trade.populateStationItems(npc.getStock(), npc.GetWanted());
                
                Futile.stage.AddChild(trade);
                trade.sortZ = 1000;
                // Clearing use keeps the screen from reopening next frame.
                npc.clearUser();
                p.clearUser();
                p.clearUsing();
                return true;
            }
            // Talkers open the comms screen from the NPC's dialogue document and path. The NPC
            // records the crewman as its target for the E-key handling above.
            if (npc.canTalk & !UI_Comms.Active())
            {
                p.xspeed = 0f;
                p.yspeed = 0f;
                CommData comm = new CommData();
                // Dialogue is looked up by the NPC's name in its own document.
                comm.dialoagueForId(npc.name, npc.doc, npc.path);

                UI_Comms yea = new UI_Comms(comm);
                yea.AddNPCS(npc, p);

                Futile.stage.AddChild(yea);
                yea.sortZ = 1000;
                p.clearUsing();
                // Marked talking, so updateNPCS skips its movement while the dialogue is open.
                npc.isTalking = true;
                //add the specific npc into the talk dialogue, so the dialogue can be called on the same npc latet, get npc story phase, run convo
                npc.itemToUse = p.id;
                p.clearUsing();
                return true;
                }
            // Shipyards open the trade screen with the NPC's ships.
            if (npc.isShipyard)
            {
                p.xspeed = 0f;
                p.yspeed = 0f;
                UI_Trade trade = new UI_Trade(true,false,false, p, npc);
                trade.AddNPCS(npc, p);
                trade.populateStationsShips(npc.getShips());

                Futile.stage.AddChild(trade);
                trade.sortZ = 1000;
                npc.clearUser();
                p.clearUser();
                p.clearUsing();
                return true;
            }
            // Agencies open the trade screen with the NPC's crew for hire.
            if (npc.isAgency)
            {
                p.xspeed = 0f;
                p.yspeed = 0f;
                UI_Trade trade = new UI_Trade(false,false,true, p, npc);
                trade.SetSellerNPCOnly(npc);
                trade.populateStationscrew(npc.getCrewmen());

                Futile.stage.AddChild(trade);
                trade.sortZ = 1000;
                npc.clearUser();
                p.clearUser();
                p.clearUsing();
                return true;
            }
        }
        // False means no screen opened.
        return false;
    }

    /// <summary>
    /// Drops one random item from the area's loot list 16 units above v, unless it matches the
    /// previous drop. In that case nothing drops and the memory clears, so a repeat can come on the
    /// next call.
    /// </summary>
    public void generateRandomItemsAtPos(Vector2 v)
    {
        // Raised one tile so the item starts above the ground it drops onto.
        v.y += 16;

        // The upper bound is exclusive, so any loot index can be chosen.
        int i = UnityEngine.Random.Range(0, area.lootList.Count);

        string itemToGenerate = area.lootList[i];

        // The repeat is refused and the memory cleared; this call drops nothing.
        if(itemToGenerate == lastItem)
        {
            lastItem = "";
            return;
        }
        
        lastItem = itemToGenerate;

        DroppableItem newItem = MasterItemGenerator.generateDropItemByString(itemToGenerate);

        // A TMX object of type "dropItem" named by the save string is attached to the item.
        TMXobject tem = new TMXobject();
        tem.type = "dropItem";
        tem.name = newItem.saveString;

        newItem.tmxobject = tem;
        // Added to the area's drop list, where updateCoinsandItems applies gravity and pickup.
        area.dropItems.Add(newItem);
        newItem.y = v.y;
        newItem.x = v.x;
        newItem.desiredPosition.x = v.x;
        newItem.desiredPosition.y = v.y;

        area.map.AddChild(newItem);
        // Drawn at sortZ 4.
        newItem.sortZ = 4f;


    }

    /// <summary>
    /// Drops a random number of coins 16 units above v, each copper, silver or gold by a roll below
    /// quality. Coins join area.coins for updateCoinsandItems.
    /// </summary>
    public void generateCoinsAtPos(Vector2 v,int amount,int quality)//copper...
    {
        // Range(0, amount) yields 0 to amount - 1, so an amount of 1 gives no base coins.
        int numberToMake = UnityEngine.Random.Range(0, amount);

        // The first selected crewman can add up to getExtraCoins() - 1 more coins.
        if (CrewmenManager.hasSelectedACrewman())
        {
            if (CrewmenManager.getSelectedCrewmen() != null && CrewmenManager.getSelectedCrewmen().Count > 0)
            {
                numberToMake += UnityEngine.Random.Range(0, CrewmenManager.getSelectedCrewmen()[0].getExtraCoins());
            }
        }
               
        // Raised one tile, as for items.
        v.y += 16;
        for (int i = 0; i < numberToMake; i++)
        {
            Coin c = new Coin();

            // Range(0, quality) yields 0 to quality - 1; with quality 3, copper, silver and gold
            // each have a one-in-three chance.
            int qu = UnityEngine.Random.Range(0, quality);
            if(qu > quality)
            {
                qu = quality;
            }

            // 0 or less is copper, 1 silver, 2 or more gold.
            if(qu <= 0)
            {
                c.SetAsCopper();
            }
            else if(qu == 1)
            {
                c.SetAsSilver();
            }
            else if(qu >= 2)
            {
                c.SetAsGold();
            }

            // A TMX object of type "dropItem" named by the coin's save string is attached to the
            // coin.
            TMXobject tem = new TMXobject();
            tem.type = "dropItem";
            tem.name = c.saveString;

            c.tmxobject = tem;

            // Added to the coin list and placed at v, drawn at sortZ 4.
            area.coins.Add(c);

            c.y = v.y;
            c.x = v.x;
            c.desiredPosition.x = v.x;
            c.desiredPosition.y = v.y;

            area.map.AddChild(c);
            c.sortZ = 4;
        }

    }

    /// <summary>
    /// Per-frame physics and pickup for coins and dropped items. Both kinds fall and collide with
    /// the map, and any crewman on the map whose box contains one picks it up. Picked objects are
    /// collected and removed after each loop so indices stay valid.
    /// </summary>
    public void updateCoinsandItems()
    {
        // Skipped while PlanetEnemyManager blocks updates, and while comms are active.
        if (!PlanetEnemyManager.OkToTUpdate())
        {
            return;
        }
        if (UI_Comms.Active())
        {
            return;
        }

        // Created lazily when a coin is picked.
        List<Coin> pleaseRemove = null;

        // Each coin animates, falls, resolves map collision and applies its position before pickup
        // is tested.
        for (int i = 0; i < area.coins.Count; i++)
        {
            Coin c = area.coins[i];
            // Animation and update run before gravity.
            c.animate();
            c.update();
            c.Gravity();

            c.explode();

            // Uses the same obstacle collision as actors.
            checkAndResolveMapCollision(c);

            c.SetAtDesiredPosition();

            {
                // Only crew on the planet map pick up coins.
                foreach (Crewmen j in CrewmenManager.getAllCrewmen())
                {
                    if (j.container == area.map)
                    {
                        if (j.boundingBox().Contains(c.GetPosition()))
                        {
                            if (pleaseRemove == null)
                            {
                                pleaseRemove = new List<Coin>();
                            }

                            // The coin is queued for removal; its value is credited below.
                            pleaseRemove.Add(c);

                            //space out the audio playback a little bit
                            float adjustVolume = 0;
                            // Off-screen pickups play 0.15 quieter.
                            if (!isPositionWithinCamera(c.GetPosition()))
                            {
                                adjustVolume = -0.15f;
                            }

                            string newSoundString = "MoneyCollect_0";
                            // Range(0, 4) yields 0 to 3, with 0 mapped to 1. That gives
                            // MoneyCollect_01 a 50% chance and _02 and _03 25% each.
                            int rand = UnityEngine.Random.Range(0, 4);
                            if(rand < 1)
                            {
                                rand = 1;
                            }
                            else if(rand > 3)
                            {
                                rand = 3;
                            }

                            CRSoundManager.playSoundEffectMOD(newSoundString+rand, adjustVolume);

                            if(j.offScreenEmote != null)
                            {
                                j.offScreenEmote.showGotcoin();
                            }

                            // Unless the crewman keeps the coin, its value is added to money and
                            // shown as a yellow "$" popup. The crewman may also gain a trait on
                            // rare rolls.
                            if (!j.stealCoin())
                            {                                
                                // Adds the coin's value to money.
                                StatsAndModiferManager.addDy(c.value);
                                PopMod yea = new PopMod();

                                yea.amount = c.value;
                                yea.descriptor = "$";
                                yea.color = HexToColor(DByellow());

                                j.dyadjust.Add(yea);

                                // 5000 on a 0 to 9999 roll gives a trait; 6000 gives greed, but
                                // only to a crewman above level 2 in any skill.
                                int randy = UnityEngine.Random.Range(0, 10000);
                                if (randy == 5000)
                                {
                                    j.addTrait(new Trait_ezmone());
                                }
                                else if (randy == 6000)
                                {
                                    // Greed requires a level above 2 in tactical, engineering,
                                    // scanner, repair or navigation.
                                    if(j.getTacticalLevel() > 2 || j.getEngineeringLevel() > 2 || j.getScannerLevel() > 2 || j.getRepairLevel() > 2 || j.getNavigationLevel() > 2)
                                    {
                                        j.addTrait(new Trait_greed());
                                    }
                                }
                            }
                            else
                            {
                                // Kept coins credit nothing and show "Kept Coin" instead.
                                TextFX effect = new TextFX("Kept Coin", Vector2.zero, Color.yellow);
                                j.AddChild(effect);
                                SpecialFX.runTextEffect(effect);
                            }
                        }
                    }
                }
            }
        }
        // Picked coins leave display and the list, and each also adds 1 to money.
        if (pleaseRemove != null)
        {
            foreach (Coin c in pleaseRemove)
            {
                c.RemoveAllChildren();
                c.RemoveFromContainer();
                area.coins.Remove(c);
                // Adds 1 per removed coin, on top of any value credited above.
                StatsAndModiferManager.addDy(1);
            }
            pleaseRemove.Clear();
        }

        //Gravity On Items!!***************************************************************
        List<DroppableItem> pleaseRemove2 = null;

        // Dropped items get the same physics as coins before pickup.
        for (int i = 0; i < area.dropItems.Count; i++)
        {
            DroppableItem itm = area.dropItems[i];
            itm.update();
            itm.Gravity();

            itm.explode();

            // Map collision as for coins and actors.
            checkAndResolveMapCollision(itm);

            itm.SetAtDesiredPosition();

            {
                foreach (Crewmen j in CrewmenManager.getAllCrewmen())
                {
                    // snagged marks an item already picked this frame, so a second crewman can't
                    // take it.
                    if (itm.snagged)
                    {
                        break;
                    }

                    if (!itm.snagged)
                    {
                        if (j.container == area.map)
                        {
                            if (j.boundingBox().Contains(itm.GetPosition()))
                            {
                                // The inventory item is built from the drop's item string before
                                // the type branches.
                                CRInventoryItem itemToGive = MasterItemGenerator.GenerateInventoryItemByString(itm.getItemToGenerate());

                                // Before tutorial level 9, dronecopter crew can't pick up player
                                // guns.
                                if (!TutorialManager.TutorialComplete())
                                {
                                    if (TutorialManager.TutorialLevel() <= 8)
                                    {
                                        if (itemToGive.isPlayerGun)
                                        {
                                            if (j.race == "dronecopter")
                                            {
                                                continue;
                                            }
                                        }
                                    }
                                }
                                // A unique item is recorded as collected only when the crewman's
                                // inventory is empty.
                                if (itm.isUnique)
                                {
                                    if (j.items.Count <= 0)
                                    {
                                        StatsAndModiferManager.addIDtoUniqueIds(itm.id);
                                        Debug.Log("added item");
                                    }
                                }
                                // Quest items set achievements for indexes 12, 7, 4 and 8, and add
                                // the quest log entry.
                                if(itm.givesQuestItem)
                                {
                                    if(itm.questItem == 12)
                                    {
                                        SteamConnector.SetAchievements("achievement_13");
                                    }
                                    else if(itm.questItem == 7)
                                    {
                                        SteamConnector.SetAchievements("achievement_12");
                                    }
                                    else if(itm.questItem == 4)
                                    {
                                        SteamConnector.SetAchievements("achievement_14");
                                    }
                                    else if(itm.questItem == 8)
                                    {
                                        SteamConnector.SetAchievements("achievement_15");
                                    }

                                    StatsAndModiferManager.AddQuestItem(UI_Log.CreateQuestLogItemByIndex(itm.questItem), PlanetManager.getInstance());
                                    
                                }

                                // Star maps raise the map level, announce the new coordinates and
                                // are consumed. Index 6 also sets an achievement.
                                if (itm.isStarmap)
                                {

                                    //space out the audio playback a little bit
                                    float adjustVolume = 0;
                                    if (!isPositionWithinCamera(itm.GetPosition()))
                                    {
                                        adjustVolume = -0.15f;
                                    }
                                    CRSoundManager.playSoundEffectMOD("gotitem", adjustVolume);

                                    // Updates the star map level from the item's level.
                                    StatsAndModiferManager.updateMapLevel(itm.level);

                                    TextAlertManager.newHUDdetailstring("Star map upgraded with new coordinates");

                                    UI_MinorUpdates.NewUpdate("Star map upgraded with new subspace coordinates");

                                    if(itm.questItem == 6)
                                    {
                                        SteamConnector.SetAchievements("achievement_05");
                                    }

                                    if (pleaseRemove2 == null)
                                    {
                                        pleaseRemove2 = new List<DroppableItem>();
                                    }

                                    pleaseRemove2.Add(itm);

                                    // Snagged, so no other crewman takes it this frame.
                                    itm.snagged = true;
                                }
                                else if (itm.isKey)
                                {
                                    TextAlertManager.newHUDdetailstring(itm.detailString);
                                    // Keys go on the keyring by id; door code checks this keyring.
                                    StatsAndModiferManager.addKeyToKeyring(itm.id);

                                    //space out the audio playback a little bit
                                    float adjustVolume = 0;
                                    if (!isPositionWithinCamera(itm.GetPosition()))
                                    {
                                        adjustVolume = -0.15f;
                                    }
                                    CRSoundManager.playSoundEffectMOD("gotitem", adjustVolume);

                                    if (pleaseRemove2 == null)
                                    {
                                        pleaseRemove2 = new List<DroppableItem>();
                                    }

                                    pleaseRemove2.Add(itm);

                                    itm.snagged = true;
                                }
                                else if (itm.adjustPLanetLevel)
                                {
                                    //space out the audio playback a little bit
                                    float adjustVolume = 0;
                                    if (!isPositionWithinCamera(itm.GetPosition()))
                                    {
                                        adjustVolume = -0.15f;
                                    }
                                    CRSoundManager.playSoundEffectMOD("gotitem", adjustVolume);
                                    TextAlertManager.newHUDdetailstring(itm.detailString);

                                    // Sets the planet zone level for the item's id, which the
                                    // level-triggered doors, tiles and NPCs compare against.
                                    StatsAndModiferManager.adjustPlanetZoneLevel(itm.id, itm.level);

                                    if (pleaseRemove2 == null)
                                    {
                                        pleaseRemove2 = new List<DroppableItem>();
                                    }

                                    pleaseRemove2.Add(itm);
                                    itm.snagged = true;
                                }
                                else if (itm.justData)
                                {
                                    //space out the audio playback a little bit
                                    float adjustVolume = 0;
                                    if (!isPositionWithinCamera(itm.GetPosition()))
                                    {
                                        adjustVolume = -0.15f;
                                    }

                                    CRSoundManager.playSoundEffectMOD("gotitem", adjustVolume);

                                    // Data items add a quest log entry or show their detail text.
                                    if (itm.givesQuestItem)
                                    {
                                        StatsAndModiferManager.AddQuestItem(UI_Log.CreateQuestLogItemByIndex(itm.questItem), this.area.map.container);
                                    }
                                    else
                                    {
                                        TextAlertManager.newHUDdetailstring(itm.detailString);
                                    }
                                    
                                        // Objective data counts only while below the target, and
                                        // reports the planet complete on reaching it.
                                        if (itm.isObjective)
                                        {
                                            // For example with objectiveMax 3, the third item
                                            // takes the count to 3 and completes the planet.
                                            if(objectiveCurrent < objectiveMax)
                                            { 
                                            objectiveCurrent++;

                                            if(objectiveCurrent >= objectiveMax)
                                            {
                                                StatsAndModiferManager.addPlanetComplet(area.level);
                                            }

                                        }
                                        }

                                    if (pleaseRemove2 == null)
                                    {
                                        pleaseRemove2 = new List<DroppableItem>();
                                    }

                                    pleaseRemove2.Add(itm);
                                    itm.snagged = true;
                                }
                                else
                                {
                                    
                                    // Anything else is ammo, a gun, a healing item or a generic
                                    // item.
                                    if (itm.name != "ammo")
                                    {
                                        // A gun is equipped only by crew who can equip guns,
                                        // aren't dronecopters, and have no gun, an unarmed one or
                                        // one with an empty name.
                                        if (itemToGive.isPlayerGun && j.canEquipGuns && j.race != "dronecopter")
                                        {
                                                // Crew already holding a real gun fall through to
                                                // the generic pickup below.
                                                if (j.getGun() == null || j.getGun().name == "unarmed" || j.getGun().name == null || j.getGun().name == "")
                                                {
                                                    j.swapGun(MasterItemGenerator.generatePlayerGunByInt(itemToGive.stringForItem()));

                                                    TextAlertManager.newHUDdetailstring(j.firstName + " " + j.lastName + " equipped " + j.getGun().name);

                                                    UI_MinorUpdates.NewUpdate(j.firstName + " " + j.lastName + " equipped " + j.getGun().name);

                                                    CRSoundManager.playSoundEffect("weapon_reload");

                                                    TextFX effect = new TextFX("+equip", Vector2.zero, UnityEngine.Color.black);
                                                    j.AddChild(effect);
                                                    SpecialFX.runTextEffect(effect);

                                                    if (pleaseRemove2 == null)
                                                    {
                                                        pleaseRemove2 = new List<DroppableItem>();
                                                    }

                                                    pleaseRemove2.Add(itm);
                                                    itm.snagged = true;
                                                    // Moves on to the next crewman; the item is already
                                                    // snagged.
                                                    continue;
                                                }
                                        }
                                        else if (itemToGive.heals)
                                        {
                                            // Healing items are used only by crew below their
                                            // original health.
                                            if (j.getHealth() < j.GetHpOriginal())
                                            {
                                                float origHealth = j.getHealth();
                                                j.setHealth(j.getHealth() + itemToGive.healAmount);
                                                j.pingHealth();
                                                // The real gain is measured after setHealth, so any
                                                // cap applied there is reflected. It is floored to
                                                // two decimals, so 3.456 becomes 3.45.
                                                float healReceived = j.getHealth() - origHealth;
                                                healReceived = Mathf.Floor(healReceived * 100);
                                                healReceived /= 100;

                                                // A medic also heals crew in the same container
                                                // within 64 units by half the gain; each shows its
                                                // own popup.
                                                if (j.IsMedic())
                                                {
                                                    foreach (Crewmen k in CrewmenManager.getAllCrewmen())
                                                    {
                                                        if(k.container == j.container)
                                                        {
                                                            // The medic itself is within 64 units, so it
                                                            // receives the extra half too.
                                                            if(Vector2.Distance(k.GetPosition(), j.GetPosition()) <= 64f)
                                                            {
                                                                // Half the medic's measured gain.
                                                                float heal = healReceived / 2f;
                                                                float ogHeal = k.getHealth();
                                                                k.setHealth(k.getHealth() + heal);
                                                                if(k.getHealth()-ogHeal > 0)
                                                                {
                                                                    float healerHeal = k.getHealth() - ogHeal;
                                                                    healerHeal = Mathf.Floor(healerHeal * 100);
                                                                    healerHeal /= 100;
                                                                    TextFX effect2 = new TextFX("+" + healerHeal + "hp", Vector2.zero, UnityEngine.Color.green);
                                                                    k.AddChild(effect2);
                                                                    SpecialFX.runTextEffect(effect2);
                                                                    FXObject newEffect2 = new FXObject();
                                                                    newEffect2.callHealEffect();
                                                                    k.AddChild(newEffect2);
                                                                    SpecialFX.runSpecialEffect(newEffect2);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }


                                                // Popup and sound only when health actually rose;
                                                // off screen the sound is 0.2 quieter.
                                                if (healReceived > 0)
                                                {
                                                    TextFX effect = new TextFX("+" + healReceived.ToString() + "hp", Vector2.zero, UnityEngine.Color.green);
                                                    j.AddChild(effect);
                                                    SpecialFX.runTextEffect(effect);

                                                    if (isPositionWithinCamera(j.GetPosition()))
                                                    {
                                                        CRSoundManager.playSoundEffect("heal");
                                                    }
                                                    else
                                                    {
                                                        CRSoundManager.playSoundEffectMOD("heal", -0.2f);
                                                    }
                                                }

                                                if(j.offScreenEmote != null)
                                                {
                                                    j.offScreenEmote.showHeal();
                                                }

                                                FXObject newEffect = new FXObject();
                                                newEffect.callHealEffect();
                                                j.AddChild(newEffect);
                                                SpecialFX.runSpecialEffect(newEffect);

                                                if (pleaseRemove2 == null)
                                                {
                                                    pleaseRemove2 = new List<DroppableItem>();
                                                }

                                                pleaseRemove2.Add(itm);
                                                itm.snagged = true;
                                                continue;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Ammo refills the current gun to full and is consumed; a
                                        // full gun leaves the ammo where it is.
                                        if (j.getGun() != null)
                                        {


                                            // Refill only when below max ammo.
                                            if (j.getGun().currentAmmo < j.getGun().maxAmmo)
                                            {
                                                j.getGun().currentAmmo = j.getGun().maxAmmo;

                                                CRSoundManager.playSoundEffect("weapon_reload");

                                                TextFX effect = new TextFX("Reloaded", Vector2.zero, HexToColor(DBblack()));
                                                j.AddChild(effect);
                                                SpecialFX.runTextEffect(effect);

                                                if (pleaseRemove2 == null)
                                                {
                                                    pleaseRemove2 = new List<DroppableItem>();
                                                }

                                                pleaseRemove2.Add(itm);
                                                itm.snagged = true;
                                                continue;
                                            }
                                        }
                                    }
                                    
                                    // Generic items go only to crew with an empty inventory.
                                    if (j.items.Count <= 0)
                                    {

                                        if (j.offScreenEmote != null)
                                        {
                                            j.offScreenEmote.showGrabItem();
                                        }

                                        if (pleaseRemove2 == null)
                                        {
                                            pleaseRemove2 = new List<DroppableItem>();
                                        }

                                        if (itemToGive != null || itemToGive.saveName != "")
                                        {
                                            // Queued, snagged and added to the inventory.
                                            pleaseRemove2.Add(itm);
                                            itm.snagged = true;
                                            j.addItemToInventory(itemToGive);
                                            //play sound effect for picking up item
                                            int number = UnityEngine.Random.Range(0, 3);
                                            // Range(0, 3) plus 1 yields 1 to 3, so each pickup
                                            // sound has a one-in-three chance; the checks below
                                            // never change it.
                                            number += 1;
                                            if (number < 1)
                                            {
                                                number = 1;
                                            }
                                            else if (number > 3)
                                            {
                                                number = 3;
                                            }

                                            // Full volume on screen, 0.2 quieter off screen.
                                            if (isPositionWithinCamera(j.GetPosition()))
                                            {
                                                CRSoundManager.playSoundEffect("lootpickup_" + number);
                                            }
                                            else
                                            {
                                                CRSoundManager.playSoundEffectMOD("lootpickup_" + number, -0.2f);
                                            }

                                            TextFX effect = new TextFX("+item", Vector2.zero, UnityEngine.Color.black);
                                            j.AddChild(effect);
                                            SpecialFX.runTextEffect(effect);

                                            FXObject newEffect = new FXObject();
                                            newEffect.callGetItemEffect();
                                            j.AddChild(newEffect);
                                            SpecialFX.runSpecialEffect(newEffect);
                                        }
                                    }

                                }


                            }
                        }
                    }
                }
            }

        }


        // Picked items leave display and the drop list after the loop.
        if (pleaseRemove2 != null)
        {
            foreach (DroppableItem c in pleaseRemove2)
            {
                c.RemoveAllChildren();
                c.RemoveFromContainer();
                this.area.dropItems.Remove(c);
            }
            pleaseRemove2.Clear();
        }

    }
}
