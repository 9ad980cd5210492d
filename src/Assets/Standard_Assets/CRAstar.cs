/*
 * Queues path requests for crewmen and serves one per Update call by running a grid search from
 * the request's start tile to its end tile, then turning the resulting chain of nodes into
 * world-space waypoints. AddPathToDo replaces any pending request for the same crewman. Update
 * pops the oldest request, builds a fresh CRAstar and calls GenerateAPath, then either hands the
 * path to the crewman or releases the resource at the target. Successful searches are cached in
 * the static finishedPaths, keyed by start and end tile, so a repeated pair skips the search.
 * Costs penalise height above ground, reward standing on blocked tiles, ladders and moves toward
 * the goal, and neighbours are filtered by jump and fall rules taken from the ground distance of
 * the node and its ancestors.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CRAstar
{
    private int[] start;

    private int[] end;

    /// <summary>
    /// First-in, first-out queue of requests; Update removes only index 0, so each call serves one
    /// request.
    /// </summary>
    public static List<PathsWaiting> toDo = new List<PathsWaiting>();
    /// <summary>
    /// Goal nodes of past searches, each carrying finalStart and finalEnd; entries are added on
    /// every successful search and removed only by Clear.
    /// </summary>
    public static List<AltAStarNode> finishedPaths = new List<AltAStarNode>();

    private AStarNode currentNode;
    private AStarNode potentialNode;

    private List<AltAStarNode> openNodes;

    private List<AltAStarNode> closedNodes;

    /// <summary>
    /// Walkability grid indexed [x, y]: 0 is open and 1 is blocked (a collide or noPath tile).
    /// Every helper below reads it, so GenerateAPath must set it before any of them is called.
    /// </summary>
    private int[,] data;

    private static List<CRobject> debug = new List<CRobject>();

    /// <summary>
    /// The cache is matched on tile coordinates only, not on the map, so this must run whenever the
    /// map changes or old paths would be returned for the new layout.
    /// </summary>
    public static void Clear()
    {

        toDo.Clear();
        finishedPaths.Clear();

    }
    /// <summary>
    /// Serving one request per call spreads search cost over frames; a request queued behind others
    /// waits one call per entry ahead of it.
    /// </summary>
    public static void Update()
    {
        if (toDo.Count > 0)
        {
            PathsWaiting pt = toDo[0];
            toDo.RemoveAt(0);
            CRAstar astar = new CRAstar();
            List<Vector2> p = astar.GenerateAPath(pt.start, pt.end, pt.map, pt.ladders);
            if (p != null)
            {
                // The flag is cleared only on success; on failure the crewman's needsPath is left
                // as it was.
                pt.crewmen.needsPath = false;
                pt.crewmen.SetPath(p);
                pt.crewmen.SetPathSprite();
            }
            else
            {

                // A null path means the target cannot be reached, so the resource at the end
                // position is released and its unreachable counter is decremented.
                ResourceNode res = PlanetManager.getResourceByPOS(pt.end);
                if (res != null)
                {
                    res.clearOptions();
                    res.clearUser();
                    res.hideOutline();
                    res.hideSelectorSprite();
                    res.unreachable--;
                }
            }
        }

    }
    /// <summary>
    /// At most one older entry for the crewman is removed (the loop breaks on the first match), and
    /// the new request always goes to the back of the queue.
    /// </summary>
    public static void AddPathToDo(Vector2 _start, Vector2 _end, TMXMap map, List<ladder> ladders, Crewmen c)
    {
        for (int i = 0; i < toDo.Count; i++)
        {
            if (toDo[i].crewmen == c)
            {
                toDo.RemoveAt(i);
                break;
            }

        }
        PathsWaiting pw = new PathsWaiting();

        pw.start = _start;
        pw.end = _end;
        pw.map = map;
        pw.ladders = ladders;
        pw.crewmen = c;
        toDo.Add(pw);
    }
    /// <summary>
    /// Returns world points ordered from start to goal, or null when the snapped start or end lies
    /// in a colliding tile, both fall in the same tile, the start has no open neighbour, the open
    /// list empties (which ends in the time-out), or 9999 iterations pass.
    /// </summary>
    public List<Vector2> GenerateAPath(Vector2 _start, Vector2 _end, TMXMap map, List<ladder> ladders)
    {

        for (int i = 0; i < debug.Count; i++)
        {
            debug[i].RemoveAllChildren();
            debug[i].RemoveFromContainer();
        }
        debug.Clear();
        // A grid built from tiles is not stored back on the map, so it is rebuilt on every call
        // when pathdata is null.
        if (map.pathdata != null)
        {
            data = map.pathdata;
        }
        else
        {
            data = new int[map.tiles.GetLength(0), map.tiles.GetLength(1)];
            for (int i = 0; i < data.GetLength(0); i++)
                for (int j = 0; j < data.GetLength(1); j++)
                {
                    if (map.tiles[i, j] != null)
                    {
                        if (map.tiles[i, j].collide)
                            data[i, j] = 1;
                        else if (map.tiles[i, j].noPath)
                            data[i, j] = 1;
                    }
                }
        }
        start = new int[2];
        end = new int[2];

        // Converts world positions to tile indices by flooring; if TileWidth were 16, x = 40 would
        // give tile 2 and x = -3 would give -1, which the clamps below raise to 0.
        start[0] = (int)Mathf.Floor(_start.x / TileManager.TileWidth());
        start[1] = (int)Mathf.Floor(_start.y / TileManager.TileHeight());
        end[0] = (int)Mathf.Floor(_end.x / TileManager.TileWidth());
        end[1] = (int)Mathf.Floor(_end.y / TileManager.TileHeight());

        if (start[0] < 0)
            start[0] = 0;
        else if (start[0] >= data.GetLength(0))
            start[0] = data.GetLength(0) - 1;
        if (start[1] < 0)
            start[1] = 0;
        else if (start[1] >= data.GetLength(1))
            start[1] = data.GetLength(1) - 1;

        if (end[0] < 0)
            end[0] = 0;
        else if (end[0] >= data.GetLength(0))
            end[0] = data.GetLength(0) - 1;
        if (end[1] < 0)
            end[1] = 0;
        else if (end[1] >= data.GetLength(1))
            end[1] = data.GetLength(1) - 1;


        //digs the wrong way to fix floating bug
        while (start[1] > 0 && data[start[0], start[1] - 1] == 0)
        {
            // Moves the point toward lower y (the side HasTileUnder treats as below) until the
            // tile under it is blocked or row 0 is reached, so points in mid-air drop onto a
            // floor.
            start[1]--;
        }
        while (end[1] > 0 && data[end[0], end[1] - 1] == 0)
        {
            end[1]--;
        }

        // Checked after the drop, because the snapped tile is the one the search starts from.
        if (map.tiles[start[0], start[1]] != null)
            if (map.tiles[start[0], start[1]].collide)
                return null;

        if (map.tiles[end[0], end[1]] != null)
            if (map.tiles[end[0], end[1]].collide)
                return null;

       
            // A request inside the same tile returns null, so Update treats it like an unreachable
            // target.
            if (start[0] ==  end[0] && start[1] == end[1])
                return null;
        
       

        // A cache hit rebuilds waypoints from the stored goal node's parent chain without
        // searching.
        for (int i = 0; i < finishedPaths.Count; i++)
        {
            if (finishedPaths[i].finalStart[0] == start[0] && finishedPaths[i].finalStart[1] == start[1] && finishedPaths[i].finalEnd[0] == end[0] && finishedPaths[i].finalEnd[1] == end[1])
                return GetPathFromNode(finishedPaths[i], map);
        }

        int[] start_array = new int[2];
        start_array[0] = start[0];
        start_array[1] = start[1];

        AltAStarNode currentNode;
        // The start node has no parent, so its g stays 0 and only its f is raised by 1.
        currentNode = new AltAStarNode(start_array[0], start_array[1], end[0], end[1]);
        currentNode.f += 1;
        List<int[]> surroundingPoints = new List<int[]>();
        surroundingPoints = getSurroundingPointOfTile(start_array[0], start_array[1]);
        if (surroundingPoints.Count <= 0)
            Debug.Log("found no new points");

        openNodes = new List<AltAStarNode>();
        closedNodes = new List<AltAStarNode>();


        List<AltAStarNode> currentOpen = openNodes;
        List<AltAStarNode> currentClose = closedNodes;

        for (int i = 0; i < surroundingPoints.Count; i++)
        {
            AltAStarNode openNode;
            openNode = new AltAStarNode(surroundingPoints[i][0], surroundingPoints[i][1], end[0], end[1]);
            // The first ring gets 24 per open tile beneath it and skips the ladder and jump rules
            // applied to later expansions.
            openNode.g += 24 * GetDistanceFromGround(openNode.arrayX, openNode.arrayY);
            openNode.distanceFromGround = GetDistanceFromGround(openNode.arrayX, openNode.arrayY);
            openNode.addParent(currentNode);
            currentOpen.Add(openNode);

        }

        // The start goes to the closed list so later expansions never add it back.
        currentClose.Add(currentNode);

        AltAStarNode minNode = null;
        int min = 999999999;
        // Strict < keeps the first node on ties; the later reselection uses <= and keeps the last
        // one.
        foreach (AltAStarNode node in currentOpen)
        {
            if (node.f < min)
            {
                min = node.f;
                minNode = node;
            }

        }
        currentOpen.Remove(minNode);
        currentClose.Add(minNode);
        surroundingPoints.Clear();

        // minNode is null only when the start had no open neighbour; the Remove above returns
        // false for a null item and does not throw.
        if (minNode == null)
        {
            Debug.Log("never started");
            return null;
        }

        bool madeIt = false;

        int q = 0;
        while (true)
        {
            if (minNode == null || end == null)
            {
                Debug.Log(surroundingPoints.Count + " Lost current node");
                return null;
            }
            surroundingPoints.Clear();

			// The goal test happens when a node is selected rather than when it is generated, so
			// the goal is reached only once it holds the lowest f.
			if (minNode.arrayX == end[0] && minNode.arrayY == end[1])
			{
                Debug.Log("made it!");
                madeIt = true;
                break;

            }
             

            if (madeIt == false)
            {
                surroundingPoints.Clear();
                surroundingPoints = getSurroundingPointOfTile(minNode.arrayX, minNode.arrayY);

               
                    for (int i = 0; i < surroundingPoints.Count; i++)
                    {
                        AltAStarNode testNode;
                        testNode = new AltAStarNode(surroundingPoints[i][0], surroundingPoints[i][1], end[0], end[1]);

                        // Compares the neighbour's world position to each ladder; a ladder within
                        // 8 units counts.
                        bool ladd = hasLadder(TileManager.GetVectForTilePosition(surroundingPoints[i][0], surroundingPoints[i][1]), ladders);

                        // A tile already in the open list keeps the cost it was given when first
                        // added.
                        if (TiledataAlreadyInOpenList(testNode))
                        {

                        }
                        else if (TiledataAlreadyInClosedList(testNode))
                        {
                            foreach (AltAStarNode node in currentOpen)
                            {
                                if (node.arrayX == testNode.arrayX && node.arrayY == testNode.arrayY)
                                {
                                    // Scores a candidate with the same rules as a new tile and,
                                    // when its f is lower, resets the existing node in place and
                                    // reparents it to minNode.
                                    AltAStarNode newTestNode = new AltAStarNode(node.arrayX, node.arrayY, end[0], end[1]);
                                    bool ladC = ladd;
                                    newTestNode.distanceFromGround = GetDistanceFromGround(newTestNode.arrayX, newTestNode.arrayY);
                                    newTestNode.g += newTestNode.distanceFromGround * 16;
                                    if (newTestNode.arrayY <= start[1] && end[1] < start[1])
                                        newTestNode.g -= 4;
                                    else if (newTestNode.arrayY > start[1] && end[1] > start[1])
                                        newTestNode.g -= 4;
                                    if (HasTileUnder(newTestNode.arrayX, newTestNode.arrayY))
                                        newTestNode.g -= 24;
                                    if (end[1] > start[1])
                                        if (ladC)
                                            newTestNode.g -= 24;

                                    if (end[1] > (start[1] + 2) && newTestNode.arrayY > start[1])
                                        newTestNode.g -= 24;

                                  

                                    if (end[0] < start[0] && newTestNode.arrayX < start[0])
                                        newTestNode.g -= 8;
                                    else if (end[0] > start[0] && newTestNode.arrayX > start[0])
                                        newTestNode.g -= 8;
                                    if (newTestNode.g == 0)
                                        newTestNode.g = 1;
                                    newTestNode.addParent(minNode);
                                    newTestNode.g += 20;
                                    if (newTestNode.f < node.f)
                                    {

                                        node.reAssignNode(surroundingPoints[i][0], surroundingPoints[i][1], end[0], end[1]);
                                        bool ladC2 = ladd;
                                        node.distanceFromGround = GetDistanceFromGround(node.arrayX, node.arrayY);
                                        node.g += node.distanceFromGround * 16;
                                        if (node.arrayY <= start[1] && end[1] < start[1])
                                            node.g -= 4;
                                        else if (node.arrayY > start[1] && end[1] > start[1])
                                            node.g -= 4;
                                        if (HasTileUnder(node.arrayX, node.arrayY))
                                            node.g -= 24;
                                        if (end[1] > start[1])
                                            if (ladC2)
                                                node.g -= 24;

                                        if (end[1] > (start[1] + 2) && node.arrayY > start[1])
                                            node.g -= 24;

                                        if (end[0] < start[0] && node.arrayX < start[0])
                                            node.g -= 8;
                                        else if (end[0] > start[0] && node.arrayX > start[0])
                                            node.g -= 8;
                                        if (node.g == 0)
                                            node.g = 1;
                                        node.addParent(minNode);
                                        node.g += 20;
                                    }
                                    break;
                                }
                            }
                                    
                        }
                        else
                        {

                            // A ladder tile counts as standing on ground, so it passes the height
                            // rules below and pays no height cost.
                            testNode.distanceFromGround = GetDistanceFromGround(testNode.arrayX, testNode.arrayY);
                            if (ladd)
                                testNode.distanceFromGround = 0;
                            // Accepts the tile only if the tile above it is open and the height
                            // rules pass: the tile is at most 4 above ground, is no higher than
                            // minNode, or minNode or one of its two ancestors was near ground; and
                            // the tile is at most 3 above ground, or recent ancestors were near
                            // ground, or the goal is not above the start. A tile in the top row
                            // always counts as covered and is never added.
                            if (!HasTileOver(testNode.arrayX, testNode.arrayY) && (testNode.distanceFromGround <= 4 || testNode.arrayY <= minNode.arrayY || (minNode.distanceFromGround <= 3 || minNode.parent.distanceFromGround <= 2 || minNode.parent.parent.distanceFromGround <= 1)) && ((testNode.distanceFromGround <= 3 || ((minNode.distanceFromGround <= 3 || minNode.parent.distanceFromGround <= 3 || end[1] <= start[1]) && (minNode.distanceFromGround <= 2 || minNode.parent.distanceFromGround <= 2 || minNode.parent.parent.distanceFromGround <= 2 || end[1] <= start[1])))) && (testNode.distanceFromGround != 0 || !HasTileOver(testNode.arrayX, testNode.arrayY)))
                            {

                                // Worked case with start (5,3), goal (9,3) and a grounded tile
                                // (6,3): g is 0, then 26 is taken off for the floor and 8 for
                                // moving toward the goal (-34); addParent adds the parent's g P
                                // and sets f = -34 + P + 78, and the final +20 leaves g at -14 +
                                // P.
                                testNode.g += testNode.distanceFromGround * 24;
                                

                                if (testNode.arrayY <= start[1] && end[1] < start[1])
                                    testNode.g -= 4;
                                else if (testNode.arrayY > start[1] && end[1] > start[1])
                                    testNode.g -= 4;


                                if (HasTileUnder(testNode.arrayX, testNode.arrayY))
                                    testNode.g -= 26;
                                if (end[1] > start[1])
                                    if (ladd)
                                        testNode.g -= 24;
                                if (end[1] > (start[1] + 2) && testNode.arrayY > start[1])
                                    testNode.g -= 24;

                                if (testNode.g == 0)
                                    testNode.g = 1;
                                if (end[0] < start[0] && testNode.arrayX < start[0])
                                    testNode.g -= 8;
                                else if (end[0] > start[0] && testNode.arrayX > start[0])
                                    testNode.g -= 8;
                                testNode.addParent(minNode);
                                // The +20 is added after addParent, so it is missing from this
                                // node's f but is carried into every child's g.
                                testNode.g += 20;
                                currentOpen.Add(testNode);
                            }
                        }

                    }

                    // Picks the lowest f in the open list; g can be negative, so the 999999999
                    // start only has to exceed any real f.
                    min = 999999999;
                    AltAStarNode fMinNode = null;
                    for (int i = 0; i < currentOpen.Count; i++)
                    {
                        if (currentOpen[i].f <= min)
                        {
                            min = currentOpen[i].f;
                            fMinNode = currentOpen[i];
                        }
                    }


                    // If the open list is empty, minNode stays the same node, its expansion adds
                    // nothing new, and the loop runs until the time-out below returns null.
                    if (fMinNode != null)
                    {
                        minNode = fMinNode;
                        currentOpen.Remove(minNode);
                        currentClose.Add(minNode);
                    }

                }

                // Caps the search at 10000 expansions.
                if (q == 9999)
                {

                    Debug.Log("time out");
                    return null;

                }
             q++;
            
        }

        if (madeIt == true)
        {
            // start and end are fields of this instance, created fresh in this call, so the cached
            // node keeps its own copies of the tile pairs.
            minNode.finalEnd = end;
            minNode.finalStart = start;
            finishedPaths.Add(minNode);
            return GetPathFromNode(minNode, map);
        }


        Debug.Log("somehow didn't sender the path null");
        return null;


    }

    /// <summary>
    /// Walks the parent chain from the goal back to the start and inserts each point at the front,
    /// so the list runs start to goal. Each point is the tile's corner plus 8 on x and a y lift of
    /// 0, 16 or 24, chosen from whether this node, its parent and the node visited just before (its
    /// child toward the goal) stand on a blocked tile.
    /// </summary>
    private List<Vector2> GetPathFromNode(AltAStarNode altcurrentNode, TMXMap map)
    {
        bool addFive = false;
        AltAStarNode lastNode = null;
        List<Vector2> theWay = new List<Vector2>();

        for (int i = 0; i < 99999; i++)
        {
            // If both tile sizes were 16, tile (3,2) would give (48,32) and, after the +8,
            // (56,32).
            Vector2 vect = new Vector2(altcurrentNode.arrayX * TileManager.TileWidth(), altcurrentNode.arrayY * TileManager.TileHeight());

            vect.x += 8;
            bool hasTileUnder = HasTileUnder(altcurrentNode.arrayX, altcurrentNode.arrayY);
            bool parentHasTileUnder = false;
            bool youHaveTileUnder = true;
            if (lastNode != null)
                youHaveTileUnder = HasTileUnder(lastNode.arrayX, lastNode.arrayY);
            if (altcurrentNode.parent != null)
                if (HasTileUnder(altcurrentNode.parent.arrayX, altcurrentNode.parent.arrayY) == true)
                    parentHasTileUnder = true;

            float addY = 0;
            if (addFive == true)
            {
                addY = 24;
                addFive = false;
            }
            else if (!hasTileUnder)
            {
                // A node with no floor is lifted by 24 by default.
                addY = 24;
                addFive = false;

            }
            // A grounded node between a child and a parent that are both in the air gets no lift.
            if (hasTileUnder == true && youHaveTileUnder == false && parentHasTileUnder == false)
                addY = 0;

            // No lift when the next point toward the goal has the lower y, so the path does not
            // rise before a drop.
            if (addY > 0)
                if (lastNode != null)
                    if (lastNode.arrayY < altcurrentNode.arrayY)
                        addY = 0;

            // A grounded node whose child is grounded but whose parent is not is lifted by 24.
            if (altcurrentNode.parent != null && parentHasTileUnder == false && hasTileUnder == true && youHaveTileUnder == true && lastNode != null)
                addY = 24;
            // When the tile two rows up is blocked or outside the grid, the lift is cut to 16.
            if (addY > 0 && HasTileOver(altcurrentNode.arrayX, altcurrentNode.arrayY + 1))
                addY = 16;
            vect.y += addY;

            lastNode = altcurrentNode;

            theWay.Insert(0, vect);





            if (altcurrentNode.parent == null)
            {
                break;
            }
            altcurrentNode = altcurrentNode.parent;

        }

        return theWay;


    }

    /// <summary>
    /// Checks the four neighbours at y-1, y+1, x-1 and x+1 in that order and keeps those inside the
    /// grid whose cell is open.
    /// </summary>
    public List<int[]> getSurroundingPointOfTile(int xx, int yy)
    {
        int[] upPoint = { xx, yy - 1 };
        int[] downPoint = { xx, yy + 1 };
        int[] leftPoint = { xx - 1, yy };
        int[] rightPoint = { xx + 1, yy };
        List<int[]> tocollect = new List<int[]>();
        List<int[]> surroundingACTUALPoints = new List<int[]>();
        tocollect.Add(upPoint);
        tocollect.Add(downPoint);
        tocollect.Add(leftPoint);
        tocollect.Add(rightPoint);
        for (int i = 0; i < tocollect.Count; i++)
        {
            if (tocollect[i][0] >= 0 && tocollect[i][1] >= 0 && tocollect[i][0] < data.GetLength(0) && tocollect[i][1] < data.GetLength(1) && data[tocollect[i][0], tocollect[i][1]] == 0)
            {
                surroundingACTUALPoints.Add(tocollect[i]);
            }
        }
        return surroundingACTUALPoints;
    }
    /// <summary>
    /// Counts open cells from (x, y) toward row 0 until a blocked cell; with a block at y = 2, a
    /// tile at y = 5 returns 3 (cells 5, 4 and 3). Column 0, row 0 and grounded tiles return 0.
    /// </summary>
    public int GetDistanceFromGround(int xx, int yy)
    {
        if (xx <= 0 || yy < 1)
            return 0;
        if (HasTileUnder(xx, yy) == true)
            return 0;
        else
        {
            int numberOfEmptyJeezusChristBaby = 0;
            while (yy > 0 && data[xx, yy] == 0)
            {
                numberOfEmptyJeezusChristBaby++;
                yy--;
            }
            return numberOfEmptyJeezusChristBaby;
        }
    }
    /// <summary>
    /// Linear scan over all ladders; a null ladders list throws here.
    /// </summary>
    public bool hasLadder(Vector2 v, List<ladder> ladders)
    {
        for (int i = 0; i < ladders.Count; i++)
        {
            if (Vector2.Distance(v, ladders[i].GetPosition()) < 8)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Column 0 and row 0 count as grounded; otherwise it reads the cell at y-1 without an upper
    /// bound check, so x must be inside the grid.
    /// </summary>
    public bool HasTileUnder(int xx, int yy)
    {
        if (xx <= 0 || yy < 1)
            return true;
        else if (data[xx, yy - 1] == 1)
            return true;
        return false;
    }
    /// <summary>
    /// Anything outside the grid, and any tile in the top row, counts as covered; otherwise it
    /// reads the cell at y+1.
    /// </summary>
    public bool HasTileOver(int xx, int yy)
    {
        if (xx < 0 || yy < 0 || xx >= data.GetLength(0) || yy >= data.GetLength(1) - 1)
            return true;
        else if (data[xx, yy + 1] == 1)
            return true;
        return false;
    }

    /// <summary>
    /// Both list checks scan linearly, so each expansion costs time in proportion to the list
    /// sizes.
    /// </summary>
    public bool TiledataAlreadyInOpenList(AltAStarNode myNode)
    {
        for (int i = 0; i < openNodes.Count; i++)
        {
            if (openNodes[i].arrayX == myNode.arrayX && openNodes[i].arrayY == myNode.arrayY)
                return true;
        }
        return false;
    }

    public bool TiledataAlreadyInClosedList(AltAStarNode myNode)
    {
        for (int i = 0; i < closedNodes.Count; i++)
        {
            if (closedNodes[i].arrayX == myNode.arrayX && closedNodes[i].arrayY == myNode.arrayY)
                return true;
        }
        return false;
    }
}

/// <summary>
/// One queued request; start and end are world positions that GenerateAPath converts to tiles.
/// </summary>
public class PathsWaiting
{
    public Crewmen crewmen;
    public Vector2 start;
   public Vector2 end;
    public TMXMap map;
    public List<ladder> ladders;
    public PathsWaiting()
    {
    }
}

/// <summary>
/// A search node: h is set at construction, g grows through addParent, and f = g + h is refreshed
/// only inside addParent.
/// </summary>
public class AltAStarNode
{
    /// <summary>
    /// Set only on nodes stored in finishedPaths and used as the cache key.
    /// </summary>
    public int[] finalEnd;
    public int[] finalStart;
    public int f;
    public int g;
    public int h;
    private int ledge;
    public int distanceFromGround;

    public int arrayX;
    public int arrayY;
    public AltAStarNode parent;

    /// <summary>
    /// g becomes this node's own cost plus the parent's g, so g carries the whole path cost back to
    /// the start.
    /// </summary>
    public void addParent(AltAStarNode t)
    {
        parent = t;
        g += t.g;
        f = g + h;

    }

    public AltAStarNode(int aX, int aY, int goalX, int goalY)
    {

        h = 0;
        f = 0;
        g = 0;

        // Manhattan distance times 26; for tile (2,5) and goal (6,3) it is 4 + 2 = 6, so h = 156.
        int hshit = Mathf.Abs(aX - goalX) + Mathf.Abs(aY - goalY);
        h = hshit * 26;

        arrayX = aX;
        arrayY = aY;

      

    }

    /// <summary>
    /// Resets the node like the constructor, but weights the Manhattan distance by 16; the caller
    /// must add costs and call addParent afterward, since f is left at 0.
    /// </summary>
    public void reAssignNode(int aX, int aY, int goalX, int goalY)
    {

        h = 0;
        f = 0;
        g = 0;

        int hshit = Mathf.Abs(aX - goalX) + Mathf.Abs(aY - goalY);
        h = hshit * 16;

        arrayX = aX;
        arrayY = aY;



    }

}

/// <summary>
/// Holds a vector together with copies of its x and y; onGround keeps its default false here.
/// </summary>
public class CrewPathVector
{
    public Vector2 vector;
    public bool onGround;
    public float x;
    public float y;

    public CrewPathVector(Vector2 v)
    {
        vector = v;
        x = v.x;
        y = v.y;
    }
}
