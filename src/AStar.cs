/*
 * Runs a grid A* search over a tile map to route crewmen between ground tiles, spread over several
 * frames as a coroutine. GeneratePath checks and snaps the start and end points to standing spots.
 * It then either reuses an active or cached search with nearly the same endpoints, or seeds the
 * open list and registers the search in the static currentPaths list. Each frame, PathFinding
 * calls update, which expands a share of the node budget using penalties for air, ground, ladders
 * and platforms. updatePaths polls the active searches, drops failed ones, and calls finishPath on
 * finished ones. finishPath walks the parent chain, adjusts points for falls, draws a path line
 * and dots for every crewman on the search, and caches the result in oldSearches for reuse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AStar : FNode
{
    public float maxJump = 0;
    /// <summary>
    /// Completed searches that produced points. GeneratePath reuses one through TakeOldPath when
    /// both its start and end lie within half a tile of the new request. finishPath trims the
    /// oldest entry once the list holds more than 50.
    /// </summary>
    private static List<AStar> oldSearches;
    /// <summary>
    /// updatePaths drops a search once currentTries reaches this value. currentTries grows by one
    /// for every neighbour candidate that update examines.
    /// </summary>
    private int maxTries = 7000;
    /// <summary>
    /// Nodes still waiting to be expanded. Membership tests use a half-tile tolerance rather than
    /// exact equality, so a neighbour near an existing entry counts as already present.
    /// </summary>
    private List<AStarNode> openNodes;
    private List<AStarNode> closedNodes;
    /// <summary>
    /// Path points from finishPath before any per-crewman jitter. TakeOldPath copies them when a
    /// later request matches this search.
    /// </summary>
    private List<UnityEngine.Vector2> savedpath;
    /// <summary>
    /// The node being expanded. If it is null when update runs, the search is marked broken; if it
    /// is null when updatePaths polls, the search is dropped.
    /// </summary>
    private AStarNode currenNode; // current node
    public bool complete = false;
    /// <summary>
    /// Set by update once the target is reached. finishPath walks it back through its parents and
    /// leaves it on the root node.
    /// </summary>
    private AStarNode endNode;
    /// <summary>
    /// Expansion budget for one frame, shared by all active searches. For example, 650 split across
    /// 4 searches lets each expand 162 nodes per update call.
    /// </summary>
    private int maxCalc = 650;
    /// <summary>
    /// Active searches. A search's coroutine keeps running only while the search is in this list,
    /// so removing it here stops that search.
    /// </summary>
    public static List<AStar> currentPaths;

    /// <summary>
    /// Crewmen who will receive this search's path. The first entry is the requester; GeneratePath
    /// appends later requesters with matching endpoints, and finishPath clears the list.
    /// </summary>
    public List<Crewmen> crewman;
    private Vector2 end;
    private Vector2 start; // this is where we start our path searching
    private TMXLayer obstacles;
    private List<CRobject> sprites;
    private TMXMap map;
    public bool finished = false;
    public List<ladder> ladders;
    public List<specialTile> specials;
    /// <summary>
    /// Set when there is no current node or the best open node fails to change between iterations.
    /// updatePaths treats this as an unreachable target.
    /// </summary>
    public bool broken = false;
    /// <summary>
    /// Counts loop work across the search helpers; the shown code only increments it.
    /// </summary>
    public int calculations = 0;
    private int currentTries = 0;

    /// <summary>
    /// Empties the completed-search cache, so the next GeneratePath calls run full searches.
    /// </summary>
    public static void ClearPaths()
    {
        if (oldSearches != null)
            oldSearches.Clear();
    }

    /// <summary>
    /// Coroutine body for one search: calls update once per frame until the search finishes or
    /// leaves currentPaths.
    /// </summary>
    private static IEnumerator PathFinding(AStar star)
    {
        // This only delays the first iteration by one frame and does not end the coroutine; update
        // itself returns early while off-planet.
        if (!CrewmenManager.onPlanet)
        {
            yield return null;
        }

        while (star.finished == false && currentPaths != null && currentPaths.Contains(star))
        {
            star.update();
            yield return true;
        }

        // When no searches remain active, asks the Futile behaviour to stop coroutines by this
        // name.
        if (currentPaths != null)
        {
            if (currentPaths.Count <= 0)
            {
                Futile.instance.StopCoroutine("PathFinding");
            }
        }

        yield return false;
    }

    /// <summary>
    /// Validates a move request for crewman c, snaps the start and end to standing tiles, and
    /// either returns early, joins or reuses an equivalent search, or seeds and starts a new
    /// search. Every early return leaves this instance out of currentPaths, so no coroutine runs
    /// for it.
    /// </summary>
    public void GeneratePath(Crewmen c, Vector2 starting, Vector2 ending, TMXMap mapp, TMXLayer obstacle,
        List<ladder> ladder, List<specialTile> specialTiles)
    {
        // A fresh list on each call, so a re-run instance carries only this crewman plus anyone
        // who joins later.
        crewman = new List<Crewmen>();
        if (c == null)
            return;
        // The crewman's previous path visuals are removed before any check, so a rejected request
        // still leaves the crewman without a drawn path.
        c.clearTempSprites();
        if (c.pathsprite != null)
        {
            c.pathsprite.Clear();
            c.pathsprite.RemoveFromContainer();
        }

        crewman.Add(c);

        // Only platform special tiles are kept. tileUnder, pathBLocked and
        // getTileDistanceForVector2 read only this filtered list.
        var newSpecials = new List<specialTile>();
        if (specialTiles != null)
            for (var i = 0; i < specialTiles.Count; i++)
                if (specialTiles[i].isPlatform)
                    newSpecials.Add(specialTiles[i]);
        // Both points move 4 units right here; starting moves another 4 further down, for a total
        // shift of 8.
        starting.x += 4;
        ending.x += 4;
        // The end field still holds the value from an earlier call on this instance (Vector2.zero
        // on a new one), because it is assigned from ending only further down.
        if (Vector2.Distance(starting, end) < 10)
        {
            Debug.Log("too close bug");

            return;
        }

        // Keeps the shifted but unsnapped target, so the snapped end can later be rejected if it
        // moved more than two tiles sideways.
        var original = new Vector2(ending.x, ending.y);

        // A target that falls inside an obstacle tile's bounding box is refused.
        if (mapp.getATileFromVector2(ending, obstacle) != null)
        {
            var rect = mapp.getATileFromVector2(ending, obstacle).boundingBox();
            if (rect.Contains(ending))
            {
                // Recurring pattern: a harvest order whose itemToUse is non-empty and not "ship"
                // is cancelled whenever the request fails, so the crewman does not stay committed
                // to an unreachable item.
                if (crewman[0].goAndHarvest && crewman[0].itemToUse != "" && crewman[0].itemToUse != "ship")
                {
                    crewman[0].goAndHarvest = false;
                    crewman[0].clearUsing();
                }

                Debug.Log("inside a tile");

                return;
            }
        }

        starting.x += 4;
        ladders = ladder;
        specials = newSpecials;
        obstacles = obstacle;
        map = mapp;
        if (currentPaths == null)
            currentPaths = new List<AStar>();
        // Collected separately because entries cannot be removed from currentPaths while the
        // foreach is iterating it.
        List<AStar> pathsToRemove = null;

        //remove yourself from any paths currently going
        foreach (var a in currentPaths)
        {
            for (var i = 0; i < a.crewman.Count; i++)
            {
                var selected = a.crewman[i];

                if (selected == c)
                {
                    a.crewman.Remove(selected);
                    if (a.crewman.Count > 0)
                    {
                        break;
                    }

                    if (pathsToRemove == null)
                        pathsToRemove = new List<AStar>();
                    pathsToRemove.Add(a);

                    break;
                }
            }
        }


        if (pathsToRemove != null)
        {
            foreach (var p in pathsToRemove) currentPaths.Remove(p);
            pathsToRemove.Clear();
        }

        if (openNodes == null)
            openNodes = new List<AStarNode>();
        if (closedNodes == null)
            closedNodes = new List<AStarNode>();

        var nodes = new List<Vector2>();


        // With a known current tile, the start comes from that tile's position raised 20 units and
        // then snapped to ground; otherwise it comes from the shifted click position.
        if (c.currentTile == null)
        {
            //if not we get the closest ground to their current position
            start = map.getClosestGroundTileToClick(starting, obstacles);
        }
        else
        {
            start = c.currentTile.GetPosition();
            start.y += 20;
            start = map.getClosestGroundTileToClick(start, obstacle);
        }


        end = map.getClosestGroundTileToClick(ending, obstacles);
        // Both points are raised one tile so nodes sit where a crewman stands, one tile above the
        // ground tile that was found.
        end.y += TMXMap.tileSize;
        start.y += TMXMap.tileSize;

        #region look for platforms above the search

        // Among platforms within 8 units horizontally of the target and below it, picks the
        // nearest one. It replaces the end only if it is closer to the target than the snapped
        // ground end.
        var closestplatFormDistance = 1000000000000f;
        specialTile platformTile = null;
        foreach (var s in specials)
        {
            if (s.isPlatform)
            {
                var x = Mathf.Abs(s.x - ending.x);
                var distance = Vector2.Distance(s.GetPosition(), ending);
                if (x < 8 && s.y < ending.y)
                    if (distance < closestplatFormDistance)
                    {
                        closestplatFormDistance = distance;
                        platformTile = s;
                    }
            }
        }

        if (platformTile != null)
        {
            var distance = Vector2.Distance(end, ending);
            if (Vector2.Distance(platformTile.GetPosition(), ending) < distance)
            {
                end = platformTile.GetPosition();
                end.y += TMXMap.tileSize;
            }
        }

        #endregion

        // Identical endpoints leave nothing to search, so the crewman's path and actions are
        // cleared instead.
        if (start == end)
        {
            crewman[0].clearPath();
            crewman[0].stopAll();
            return;
        }

        // If the crewman's previous path already ends within 4 units of this end, those points are
        // replayed without searching or drawing a new line.
        if (crewman[0].previousPath != null)
            if (crewman[0].previousPath.Count > 0 &&
                Vector2.Distance(crewman[0].previousPath[crewman[0].previousPath.Count - 1], end) < 4)
            {
                for (var i = 0; i < crewman[0].previousPath.Count; i++)
                    crewman[0].addPathPoint(crewman[0].previousPath[i]);

                return;
            }

        if (start == Vector2.zero || end == Vector2.zero)
        {
            Debug.Log("Vector2.zero bug");
            if (crewman[0].goAndHarvest && crewman[0].itemToUse != "" && crewman[0].itemToUse != "ship")
            {
                crewman[0].goAndHarvest = false;
                crewman[0].clearUsing();
            }

            return;
        }

        // Ends within one tile of the map's top-right corner are rejected.
        var topCorner = new Vector2(map.mapWidth - TMXMap.tileSize / 2, map.mapHeight - TMXMap.tileSize / 2);
        if (Vector2.Distance(end, topCorner) <= TMXMap.tileSize)
        {
            Debug.Log("top corner bug");
            if (crewman[0].goAndHarvest && crewman[0].itemToUse != "" && crewman[0].itemToUse != "ship")
            {
                crewman[0].goAndHarvest = false;
                crewman[0].clearUsing();
            }

            return;
        }


        // Example: a click snapped to ground three tiles to the side gives spotDiff greater than
        // tileSize * 2, so the request is dropped.
        var spotDiff = Mathf.Abs(end.x - original.x);


        if (spotDiff > TMXMap.tileSize * 2)
        {
            Debug.Log("didn't find right end spot");
            if (crewman[0].goAndHarvest && crewman[0].itemToUse != "" && crewman[0].itemToUse != "ship")
            {
                crewman[0].goAndHarvest = false;
                crewman[0].clearUsing();
            }

            return;
        }

        if (end.x > mapp.mapWidth || end.x < 0)
        {
            Debug.Log("out of bounds");

            if (crewman[0].goAndHarvest && crewman[0].itemToUse != "" && crewman[0].itemToUse != "ship")
            {
                crewman[0].goAndHarvest = false;
                crewman[0].clearUsing();
            }

            return;
        }

        // Harvest orders may end over open space; other moves need ground or a platform under the
        // end.
        if (!tileUnder(end) && !c.goAndHarvest)
        {
            Debug.Log("couldn't find end ground");
            return;
        }

        // An obstacle one tile above the end leaves no room to stand there.
        if (mapp.getATileFromVector2(new Vector2(end.x, end.y + TMXMap.tileSize), obstacle) != null)
        {
            if (crewman[0].goAndHarvest && crewman[0].itemToUse != "" && crewman[0].itemToUse != "ship")
            {
                crewman[0].goAndHarvest = false;
                crewman[0].clearUsing();
            }

            return;
        }

        // A harvest target whose standing spot lies more than 4.5 tiles vertically from the
        // clicked point is abandoned.
        if (crewman[0].goAndHarvest && crewman[0].itemToUse != "" && crewman[0].itemToUse != "ship")
        {
            if (Mathf.Abs(ending.y - end.y) > TMXMap.tileSize * 4.5f)
            {
                crewman[0].goAndHarvest = false;
                crewman[0].clearUsing();
                return;
            }
        }


        // The last argument becomes the start node's height above ground, as measured by
        // getTileDistanceForVector2.
        var startingNode = new AStarNode(start, start, end, getTileDistanceForVector2(start));
        openNodes.Add(startingNode);


        // If another active search that does not already contain this crewman has its start and
        // end within half a tile of these, the crewman joins it. That search's finishPath then
        // draws the path for this crewman too.
        if (currentPaths != null)
        {
            for (var i = 0; i < currentPaths.Count; i++)
                if (currentPaths[i].crewman.Count > 0)
                {
                    var found = true;
                    for (var j = 0; j < currentPaths[i].crewman.Count; j++)
                        if (currentPaths[i].crewman[j] == crewman[0])
                        {
                            found = false;
                            break;
                        }

                    //combine paths when similar
                    if (found)
                        if (Vector2.Distance(
                            currentPaths[i].start, start) <= TMXMap.tileSize / 2)
                            if (Vector2.Distance(currentPaths[i].end, end) <= TMXMap.tileSize / 2)
                            {
                                currentPaths[i].crewman.Add(crewman[0]);
                                return;
                            }
                }
        }
        //same as previous search
        if (oldSearches != null)
        {
            for (var i = 0; i < oldSearches.Count; i++)
            {
                AStar old = oldSearches[i];
                if (Vector2.Distance(old.end, end) <= TMXMap.tileSize / 2)
                    if (Vector2.Distance(old.start, start) <= TMXMap.tileSize / 2)
                    {
                        TakeOldPath(old);
                        return;
                    }
            }
        }


        //list points that we will be adding to the open list
        var points = new List<Vector2>();

        var pointCount = 0;

        // Seeds the four neighbours one tile up, down, left and right of the start, with the same
        // filter update uses. A neighbour is kept only if it is not the zero vector, has no
        // obstacle at half a tile right and one tile up from it, is not the start, and is not
        // inside a platform below it.
        var myQuawdrant = new Vector2(startingNode.point.x, startingNode.point.y);

        var topPoint = new Vector2(myQuawdrant.x, myQuawdrant.y + TMXMap.tileSize);
        var bottomPoint = new Vector2(myQuawdrant.x, myQuawdrant.y - TMXMap.tileSize);
        var leftPoint = new Vector2(myQuawdrant.x - TMXMap.tileSize, myQuawdrant.y);
        var rightPoint = new Vector2(myQuawdrant.x + TMXMap.tileSize, myQuawdrant.y);

        nodes.Add(topPoint);
        nodes.Add(bottomPoint);
        nodes.Add(leftPoint);
        nodes.Add(rightPoint);

        //remove all points that are 0 ,0 location or have a tile already

        for (var i = 0; i < nodes.Count; i++)
            if (nodes[i] != Vector2.zero)
                if (!hasTileAtPosition(new Vector2(nodes[i].x + TMXMap.tileSize / 2, nodes[i].y + TMXMap.tileSize)))
                    if (nodes[i] != startingNode.point)
                        if (!hasDoor(nodes[i]))
                            if (!pathBLocked(nodes[i]))
                            {
                                points.Add(nodes[i]);
                                pointCount++;
                            }

        nodes.Clear();

        // Seed cost starts at the node's own g plus 20. A quarter tile comes off when the step
        // heads the same vertical way as the end, three quarters when ground is under it, and five
        // eighths on a ladder when the end is above. For example, with 16-unit tiles, a grounded
        // step toward the end loses 4 + 12.
        for (var i = 0; i < points.Count; i++)
        {
            var nodeToAdd = new AStarNode(points[i], start, end, getTileDistanceForVector2(points[i]));
            openNodes.Add(nodeToAdd);
            nodeToAdd.g += 20;

            if (nodeToAdd.point.y <= start.y && end.y < start.y)
                nodeToAdd.g -= TMXMap.tileSize / 4;
            else if (nodeToAdd.point.y > start.y && end.y > start.y)
                nodeToAdd.g -= TMXMap.tileSize / 4;

            if (tileUnder(nodeToAdd.point))
                nodeToAdd.g -= TMXMap.tileSize * 3 / 4;

            if (end.y > start.y && hasLadder(nodeToAdd.point))
                nodeToAdd.g -= TMXMap.tileSize * 5 / 8;

            // A cost of exactly zero is raised to 1.
            if (nodeToAdd.g == 0)
                nodeToAdd.g = 1;
            nodeToAdd.addParent(startingNode, end);
        }

        // On a fresh instance, index 0 is startingNode because it was added before the neighbours,
        // so this closes the start node.
        closedNodes.Add(openNodes[0]);
        openNodes.RemoveAt(0);

        // The cheapest seeded neighbour becomes the first node update expands. If every neighbour
        // was filtered out, currenNode stays as it was (null on a fresh instance), and update then
        // marks the search broken.
        var lowestf = 999999999;
        for (var i = 0; i < openNodes.Count; i++)
        {
            if (openNodes[i].f < lowestf)
            {
                lowestf = openNodes[i].f;
                currenNode = openNodes[i];
            }
        }

        openNodes.Remove(currenNode);
        closedNodes.Add(currenNode);

        // When the map already has an openSpots grid, rebuilds it from the positions of the
        // "obstacles" layer's tempTiles.
        if (map.openSpots != null)
        {
            TMXLayer currentObstacle = null;

            for (var i = 0; i < map.Layers.Count; i++)
                if (map.Layers[i].name == "obstacles")
                    currentObstacle = map.Layers[i];

            if (currentObstacle != null)
            {
                map.openSpots = new Vector2[map.rowLength, map.columnLength];

                for (var r = 0; r < map.rowLength; r++)
                for (var column = 0; column < map.columnLength; column++)
                    if (currentObstacle.tempTiles[r, column] != null)
                    {
                        map.openSpots[r, column] = currentObstacle.tempTiles[r, column].GetPosition();
                    }
            }
        }

        // Must come last: this registers the search and starts its coroutine, which begins calling
        // update on the state prepared above.
        addPathsToList(this);
    }

    /// <summary>
    /// Gives crewman[0] the cached points of an earlier search and draws them the way finishPath
    /// does. The line is cyan by default, green while using a station, and red while attacking.
    /// Each point gets a 10x10 dot, except the last, which gets the end marker. Dots stay hidden
    /// unless the crewman is selected.
    /// </summary>
    public void TakeOldPath(AStar old)
    {
        FDrawingSprite line = new FDrawingSprite();
        line = new FDrawingSprite("16x16white");
        line.SetLineThickness(1);
        line.SetLineColor(HexToColor(DBcyan()));
        if (crewman[0].isUsingStation)
            line.SetLineColor(HexToColor(DBgreen()));
        else if (crewman[0].isAttacking) line.SetLineColor(HexToColor(DBred()));
        line.SetLineCapStyle(FTDrawingCapStyle.ROUND);
        // The line starts 8 units below the crewman's own position. Later segments go to each
        // point lowered by half a tile, skipping the first point and any zero point.
        line.MoveTo(crewman[0].x, crewman[0].y - 8);
        for (var i = 0; i < old.savedpath.Count; i++)
        {
            crewman[0].addPathPoint(old.savedpath[i]);

            var dot = new CRobject();
            if (i != old.savedpath.Count - 1)
            {
                dot.width = 10;
                dot.height = 10;
            }
            else
            {
                dot.setSprite("endmarker");
            }

            dot.x = old.savedpath[i].x;
            dot.y = old.savedpath[i].y;

            if (crewman[0].container != null)
                crewman[0].container.AddChild(dot);
            dot.sortZ = 3;
            if (!crewman[0].isSelected)
                dot.isVisible = false;

            if (i > 0)
                if (old.savedpath[i] != Vector2.zero)
                {
                    line.LineTo(old.savedpath[i].x, old.savedpath[i].y - TMXMap.tileSize / 2);
                    line.Flush();
                }

            crewman[0].addTempSprite(dot);
        }

        if (crewman[0].container != null)
        {
            line.MoveToBack();
            line.sortZ = 4;
            crewman[0].container.AddChild(line);
        }

        crewman[0].pathsprite = line;
    }

    /// <summary>
    /// Always returns false, so the door check never excludes a neighbour.
    /// </summary>
    public bool hasDoor(Vector2 v)
    {
        return false;
    }

    /// <summary>
    /// True when v lies inside the bounding box of any tile in st.
    /// </summary>
    public bool isSpecialTiles(Vector2 v, List<specialTile> st)
    {
        for (var i = 0; i < st.Count; i++)
            if (st[i].boundingBox().Contains(v))
                return true;

        return false;
    }

    /// <summary>
    /// True if c is attached to any active search.
    /// </summary>
    public static bool isPlayerInList(Crewmen c)
    {
        if (currentPaths != null)
            for (var i = 0; i < currentPaths.Count; i++)
                for (var j = 0; j < currentPaths[i].crewman.Count; j++)
                    if (currentPaths[i].crewman[j] == c)
                        return true;
        return false;
    }


    /// <summary>
    /// List == compares references, so this matches only an entry holding the very same crewman
    /// list as star, such as star itself if it was already registered. Removing that entry first
    /// keeps a single entry per search before star is appended and its coroutine started.
    /// </summary>
    public static void addPathsToList(AStar star)
    {
        for (var i = 0; i < currentPaths.Count; i++)
            if (currentPaths[i].crewman == star.crewman)
            {
                currentPaths.Remove(currentPaths[i]);
                i = currentPaths.Count + 100;
                break;
            }

        currentPaths.Add(star);
        Futile.instance.StartCoroutine(PathFinding(star));
    }

    /// <summary>
    /// A point within half a tile of any ladder's position counts as on a ladder.
    /// </summary>
    public bool hasLadder(Vector2 v)
    {
        for (var i = 0; i < ladders.Count; i++)
        {
            var quandrant = ladders[i];
            var distance = Vector2.Distance(v, quandrant.GetPosition());
            calculations++;
            if (distance < TMXMap.tileSize / 2)
                return true;
        }

        return false;
    }

    private void AddPointstoList(TMXMap map, List<Vector2> points)
    {
        var gridSpots = map.openSpots;
    }

    /// <summary>
    /// Expands up to the per-frame budget of nodes. Each step picks the cheapest open node, marks
    /// finished on arrival within half a tile of the end, or marks broken when progress stops.
    /// </summary>
    public void update()
    {
        var list = new List<Vector2>();
        var lowestNumber = 1000000000000f;

        // Example: with maxCalc 650 and 3 active searches, max becomes 216. The floor of 1 keeps
        // every search moving even when there are more searches than budget.
        var max = maxCalc;
        if (currentPaths.Count > 0)
        {
            max = maxCalc / currentPaths.Count;
            if (max <= 0)
                max = 1;
        }


        if (currenNode == null)
        {
            broken = true;
            return;
        }

        for (var countDis = 0; countDis < max; countDis++)
        {
            // Leaving the planet ends this frame's work but does not mark the search finished or
            // broken.
            if (!CrewmenManager.onPlanet)
                return;
            calculations++;

            if (Vector2.Distance(currenNode.point, end) <= TMXMap.tileSize / 2)
            {
                finished = true;
                break;
            }

            // Neighbours of the current node pass the same filter as the seed step in
            // GeneratePath.
            list.Clear();
            var nodes = new List<Vector2>();

            var myQuawdrant = new Vector2(currenNode.point.x, currenNode.point.y);

            var topPoint = new Vector2(myQuawdrant.x, myQuawdrant.y + TMXMap.tileSize);
            var bottomPoint = new Vector2(myQuawdrant.x, myQuawdrant.y - TMXMap.tileSize);
            var leftPoint = new Vector2(myQuawdrant.x - TMXMap.tileSize, myQuawdrant.y);
            var rightPoint = new Vector2(myQuawdrant.x + TMXMap.tileSize, myQuawdrant.y);

            nodes.Add(topPoint);
            nodes.Add(bottomPoint);
            nodes.Add(leftPoint);
            nodes.Add(rightPoint);

            for (var i = 0; i < nodes.Count; i++)
                if (nodes[i] != Vector2.zero)
                    if (!hasTileAtPosition(new Vector2(nodes[i].x + TMXMap.tileSize / 2, nodes[i].y + TMXMap.tileSize)))
                        if (nodes[i] != currenNode.point)
                            if (!hasDoor(nodes[i]))
                                if (!pathBLocked(nodes[i]))
                                {
                                    list.Add(nodes[i]);
                                }

            nodes.Clear();

            for (var i = 0; i < list.Count; i++)
            {
                calculations++;
                currentTries++;

                if (Vector2.Distance(list[i], currenNode.point) <= TMXMap.tileSize)
                {
                    var node = new AStarNode(list[i], start, end, getTileDistanceForVector2(list[i]));

                    //for jumping up
                    if (end.y < start.y && node.point.y < start.y && node.distanceFromGround > 0)
                        node.distanceFromGround = 0;

                    // When climbing toward a higher end, an airborne node is skipped once its
                    // height above ground plus the current node's reaches 3. This limits how far
                    // air steps can chain upward.
                    if (node.distanceFromGround + currenNode.distanceFromGround >= 3)
                        if (node.distanceFromGround > 0)
                            if (end.y > currenNode.y)
                                continue;

                    // The closed list is checked first, so an expanded spot is never reopened.
                    // Only spots absent from both lists become new open nodes.
                    if (!isAlreadyInClosedList(node))
                    {
                        if (!isAlreadyInOpenList(node))
                        {
                            // Step penalty starts at three tiles. One tile comes off when moving
                            // vertically toward the end, 9/4 tile when ground is under the node,
                            // and 9/4 tile on a ladder when not level with the end. The result is
                            // clamped at 0. Example with 16-unit tiles: 48 - 16 - 36 = -4, which
                            // becomes 0.
                            var penalty = TMXMap.tileSize * 3;

                            if (node.point.y < currenNode.point.y && end.y < start.y && currenNode.point.y > end.y)
                                penalty -= TMXMap.tileSize;
                            else if (node.point.y > currenNode.point.y && end.y > start.y && currenNode.point.y < end.y)
                                penalty -= TMXMap.tileSize;

                            if (tileUnder(node.point))
                                penalty -= TMXMap.tileSize * 9 / 4;

                            if (Mathf.Abs(node.point.y - end.y) > TMXMap.tileSize / 2 && hasLadder(node.point))
                                penalty -= TMXMap.tileSize * 9 / 4;

                            if (penalty < 0)
                                penalty = 0;

                            node.g += penalty;


                            node.addParent(currenNode, end);

                            openNodes.Add(node);
                        }
                        else
                        {
                            // For an open node within half a tile, this prices reaching it from
                            // the current node. If that gives a lower f, the open node is moved to
                            // this neighbour's point, re-costed with the same penalty rules, and
                            // re-parented to the current node.
                            foreach (var openNode in openNodes)
                            {
                                if (Vector2.Distance(openNode.point, node.point) <= TMXMap.tileSize / 2)
                                {
                                    var node2 = new AStarNode(openNode.point, start, end,
                                        getTileDistanceForVector2(openNode.point));

                                    if (end.y < start.y && node2.point.y < start.y && node2.distanceFromGround > 0)
                                        node2.distanceFromGround = 0;

                                    var penalty = TMXMap.tileSize * 3;

                                    if (node2.point.y < currenNode.point.y && end.y < start.y &&
                                        currenNode.point.y > end.y)
                                        penalty -= TMXMap.tileSize;
                                    else if (node2.point.y > currenNode.point.y && end.y > start.y &&
                                             currenNode.point.y < end.y)
                                        node2.g -= TMXMap.tileSize;

                                    if (tileUnder(node2.point))
                                        penalty -= TMXMap.tileSize * 9 / 4;

                                    if (Mathf.Abs(node2.point.y - end.y) > TMXMap.tileSize / 2 && hasLadder(node2.point))
                                        penalty -= TMXMap.tileSize * 9 / 4;

                                    if (penalty < 0)
                                        penalty = 0;

                                    node2.g += penalty;

                                    node2.addParent(currenNode, end);

                                    if (node2.f < openNode.f)
                                    {
                                        var tempPoint = list[i];
                                        openNode.reAssignNode(tempPoint, end);

                                        if (end.y < start.y && openNode.point.y < start.y &&
                                            openNode.distanceFromGround > 0)
                                            openNode.distanceFromGround = 0;

                                        var reassignPenalty = TMXMap.tileSize * 3;

                                        if (openNode.point.y < currenNode.point.y && end.y < start.y &&
                                            currenNode.point.y > end.y)
                                            reassignPenalty -= TMXMap.tileSize;
                                        else if (openNode.point.y > currenNode.point.y && end.y > start.y &&
                                                 currenNode.point.y < end.y)
                                            reassignPenalty -= TMXMap.tileSize;

                                        if (tileUnder(openNode.point))
                                            reassignPenalty -= TMXMap.tileSize * 9 / 4;

                                        if (Mathf.Abs(openNode.point.y - end.y) > TMXMap.tileSize / 2 &&
                                            hasLadder(openNode.point))
                                            reassignPenalty -= TMXMap.tileSize * 9 / 4;


                                        if (reassignPenalty < 0)
                                            reassignPenalty = 0;

                                        openNode.g += reassignPenalty;

                                        openNode.addParent(currenNode, end);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Remembers the node just expanded, so a selection that does not change can be
            // detected and reported as broken.
            AStarNode lastone = currenNode;

            lowestNumber = 1000000000f;
            AStarNode bestNode = null;

            for (var i = 0; i < openNodes.Count; i++)
            {
                calculations++;

                if (openNodes[i].f < lowestNumber)
                {
                    lowestNumber = openNodes[i].f;
                    bestNode = openNodes[i];
                }
            }

            if (bestNode == null || lastone == bestNode)
            {
                broken = true;
                break;
            }

            currenNode = bestNode;

            // Caps the open list. Above 400 entries, only the entries from index 300 onward are
            // kept; for example, 450 entries shrink to 150.
            if (openNodes.Count > 400)
            {
                var temp = new List<AStarNode>();

                for (var i = 300; i < openNodes.Count; i++)
                    temp.Add(openNodes[i]);

                openNodes.Clear();

                openNodes = temp;
            }

            openNodes.Remove(currenNode);

            closedNodes.Add(currenNode);

            // If the new node's parent is more than 1.5 tiles from the node just expanded, the
            // search has switched branches. The open list is then emptied, and the closed list is
            // rebuilt from the new node's chain of ancestors, so expansion continues only from
            // that node.
            if (Vector2.Distance(lastone.GetPosition(), currenNode.parentNode.GetPosition()) > TMXMap.tileSize * 3 / 2)
            {
                openNodes.Clear();
                closedNodes.Clear();

                var act = false;
                var cand = currenNode;
                while (!act)
                {
                    closedNodes.Add(cand);
                    if (cand.parentNode != null)
                    {
                        cand = cand.parentNode;
                    }
                    else
                    {
                        act = true;
                    }
                }
            }
        }

        // The node reached on arrival becomes the one finishPath traces back from.
        if (finished)
        {
            endNode = currenNode;
        }
    }

    /// <summary>
    /// True when snapping v to ground lands within half a tile of v, or when snapping returns the
    /// zero vector.
    /// </summary>
    public bool hasOPenPointAtPosition(Vector2 v)
    {
        var v2 = map.getClosestGroundTileToClick(v, obstacles);

        if (Vector2.Distance(v, v2) <= TMXMap.tileSize / 2 || v2 == Vector2.zero)
            return true;

        return false;
    }

    /// <summary>
    /// True when the obstacle layer has a tile at v.
    /// </summary>
    public bool hasTileAtPosition(Vector2 v)
    {
        if (map.getATileFromVector2(v, obstacles) != null)
            return true;

        return false;
    }


    /// <summary>
    /// Returns how high v sits above ground, counted in tiles. It is 0 inside a ladder, within one
    /// tile above a platform, or within one tile of ground on both axes. Otherwise it is
    /// floor(distance to ground / tileSize) - 2, clamped at 0. For example, ground 5.5 tiles away
    /// gives 5 - 2 = 3, while 2.5 tiles gives 0.
    /// </summary>
    public int getTileDistanceForVector2(Vector2 v)
    {
        //Distance floor is zero if it is a ladder
        for (var i = 0; i < ladders.Count; i++)
        {
            var ladder = ladders[i];
            calculations++;
            if (ladder.boundingBox().Contains(v))
                return 0;
        }

        for (var i = 0; i < specials.Count; i++)
        {
            var special = specials[i];
            calculations++;
            if (special.isPlatform)
            {
                var distance = Vector2.Distance(special.GetPosition(), v);
                if (special.y < v.y && distance <= TMXMap.tileSize)
                    return 0;
            }
        }

        var empty = map.getClosestGroundTileToClick(v, obstacles);
        if (Mathf.Abs(empty.y - v.y) <= TMXMap.tileSize)
            if (Mathf.Abs(empty.x - v.x) <= TMXMap.tileSize)
                return 0;
        var distance2 = (int) (Mathf.Floor(Vector2.Distance(v, empty) / TMXMap.tileSize) -2);

        if (distance2 < 0)
            distance2 = 0;

        return distance2;
    }

    /// <summary>
    /// A point inside a platform's bounding box, where that platform is below the point, cannot be
    /// used as a node.
    /// </summary>
    public bool pathBLocked(Vector2 v)
    {
        for (var i = 0; i < specials.Count; i++)
        {
            var special = specials[i];
            if (special.isPlatform)
                if (special.y < v.y)
                    if (special.boundingBox().Contains(v))
                        return true;
        }

        return false;
    }

    /// <summary>
    /// Polls the active searches and settles at most one per call, returning right after each
    /// removal because the list changes during the loop.
    /// </summary>
    public static void updatePaths()
    {
        if (currentPaths != null)
        {
            if (currentPaths.Count <= 0)
            {
                Futile.instance.StopCoroutine("PathFinding");
            }
        }

        // Takeoff drops every active search; each coroutine ends on its next frame once its search
        // is no longer listed.
        if (PlanetManager.isTakingOff())
        {
            if (currentPaths != null)
                currentPaths.Clear();
            return;
        }

        if (currentPaths != null)
            if (currentPaths.Count > 0)
                for (var i = 0; i < currentPaths.Count; i++)
                {
                    // A crewman who is attacking, in use, or already has more than one path point
                    // has its search pushed past maxTries. Because the finished check comes first,
                    // a search that has already finished is still delivered.
                    if (currentPaths[i].crewman[0].isAttacking || currentPaths[i].crewman[0].inUse ||
                        currentPaths[i].crewman[0].getPathCount() > 1)
                        currentPaths[i].currentTries = currentPaths[i].maxTries + 10;

                    // Finished searches wait while the comms UI is active and are delivered once
                    // it closes.
                    if (currentPaths[i].finished && !UI_Comms.Active())
                    {
                        currentPaths[i].finishPath();
                        currentPaths.Remove(currentPaths[i]);
                        return;
                    }

                    if (!currentPaths[i].finished)
                        if (currentPaths[i].currentTries >= currentPaths[i].maxTries ||
                            currentPaths[i].currenNode == null)
                        {
                            // On timeout, the targeted resource's unreachable counter goes down by
                            // one, and the harvest order is cancelled by the usual rule.
                            var res = PlanetManager.getLevel()
                                .getResourceById(currentPaths[i].crewman[0].itemToUse);
                            if (res != null)
                                res.unreachable -= 1;
                            //full search (timeout)

                            if (currentPaths[i].crewman[0].goAndHarvest && currentPaths[i].crewman[0].itemToUse != "" &&
                                currentPaths[i].crewman[0].itemToUse != "ship")
                            {
                                currentPaths[i].crewman[0].goAndHarvest = false;
                                currentPaths[i].crewman[0].clearUsing();
                            }

                            currentPaths.Remove(currentPaths[i]);
                            return;
                        }

                    // A current node sitting at the zero vector drops the search without touching
                    // the resource counter.
                    if (currentPaths[i].finished == false)
                        if (currentPaths[i].currenNode.point == Vector2.zero)
                        {
                            if (currentPaths[i].crewman[0].goAndHarvest && currentPaths[i].crewman[0].itemToUse != "" &&
                                currentPaths[i].crewman[0].itemToUse != "ship")
                            {
                                currentPaths[i].crewman[0].goAndHarvest = false;
                                currentPaths[i].crewman[0].clearUsing();
                            }

                            currentPaths.Remove(currentPaths[i]);
                            return;
                        }

                    // A broken search is handled like a timeout: resource counter, harvest
                    // cancellation, removal.
                    if (!currentPaths[i].finished && currentPaths[i].broken)
                    {
                        var res = PlanetManager.getLevel()
                            .getResourceById(currentPaths[i].crewman[0].itemToUse);
                        if (res != null)
                            res.unreachable -= 1;
                        //partial search (no paths)

                        if (currentPaths[i].crewman[0].goAndHarvest && currentPaths[i].crewman[0].itemToUse != "" &&
                            currentPaths[i].crewman[0].itemToUse != "ship")
                        {
                            currentPaths[i].crewman[0].goAndHarvest = false;
                            currentPaths[i].crewman[0].clearUsing();
                        }

                        currentPaths.Remove(currentPaths[i]);
                        return;
                    }
                }
    }

    /// <summary>
    /// True if a platform lies below v within one tile, or if snapped ground lies within one tile
    /// of v.
    /// </summary>
    private bool tileUnder(Vector2 v)
    {
        foreach (var s in specials)
        {
            calculations++;
            if (s.isPlatform)
            {
                var distance = Vector2.Distance(s.GetPosition(), v);
                if (distance <= TMXMap.tileSize && s.y < v.y) return true;
            }
        }

        var tile = map.getClosestGroundTileToClick(v, obstacles);

        if (Vector2.Distance(v, tile) <= TMXMap.tileSize)
            return true;


        return false;
    }

    /// <summary>
    /// Exact-match lookups, unlike isAlreadyInOpenList and isAlreadyInClosedList, which accept
    /// anything within half a tile.
    /// </summary>
    private bool isVectorAlreadyInOpenList(Vector2 node)
    {
        for (var i = 0; i < openNodes.Count; i++)
        {
            var o = openNodes[i];
            calculations++;
            if (o.point == node)
                return true;
        }

        return false;
    }

    private bool isVectoAlreadyInClosedList(Vector2 node)
    {
        for (var i = 0; i < closedNodes.Count; i++)
            if (closedNodes[i].point == node)
                return true;

        return false;
    }

    private bool isAlreadyInOpenList(AStarNode node)
    {
        for (var i = 0; i < openNodes.Count; i++)
        {
            var o = openNodes[i];
            calculations++;
            if (Vector2.Distance(node.point, o.point) <= TMXMap.tileSize / 2)
                return true;
        }

        return false;
    }

    private bool isAlreadyInClosedList(AStarNode node)
    {
        for (var i = 0; i < closedNodes.Count; i++)
        {
            var o = closedNodes[i];
            calculations++;
            if (Vector2.Distance(node.point, o.point) <= TMXMap.tileSize / 2)
                return true;
        }

        return false;
    }


    /// <summary>
    /// Removes only the first cache entry that is this exact instance.
    /// </summary>
    public static void RemovePath(AStar oldPath)
    {
        if (oldSearches != null)
            if (oldSearches.Count > 0)
                for (var i = 0; i < oldSearches.Count; i++)
                    if (oldSearches[i] == oldPath)
                    {
                        oldSearches.RemoveAt(i);
                        break;
                    }
    }

    /// <summary>
    /// Builds the final point list from the reached node, or from the current node if none was
    /// recorded. It then gives every attached crewman path points and visuals, and caches this
    /// search.
    /// </summary>
    public void finishPath()
    {
        var points = new List<Vector2>();

        //get postions from endnode

        if (endNode == null)
            endNode = currenNode;
        var done = false;

        var p = new List<Vector2>();

        // Collects points from the end back to the root, so p is ordered end-first and the loop
        // below runs start-first.
        while (!done)
        {
            p.Add(endNode.point);

            if (endNode.parentNode != null)
            {
                endNode = endNode.parentNode;
            }
            else
            {
                done = true;
                break;
            }
        }

        // Lowers airborne points toward the ground. A point with no ground under it, whose next
        // point is not lower, gets one extra tile. If the previous point was also airborne, it
        // gets a second tile. For example, ground, air, air gives offsets of 0, 1 and 2 tiles.
        var isFalling = false;
        for (var i = p.Count - 1; i > -1; i--)
        {
            var v = p[i];

            var v2 = v;
            float extraryPass = 0;

            if (i > 0)
                v2 = p[i - 1];

            if (isFalling)
                extraryPass += TMXMap.tileSize;

            if (v2.y >= v.y && !tileUnder(v))
            {
                isFalling = true;

                extraryPass += TMXMap.tileSize;
            }
            else
            {
                if (isFalling) isFalling = false;
            }

            // The offset is cancelled for a grounded point when both of the next two points have
            // no ground under them.
            if (i >= 2)
                if (extraryPass > 0 && !tileUnder(p[i - 2]) && !tileUnder(p[i - 1]) && tileUnder(v))
                    extraryPass = 0;


            v.y = v.y + extraryPass;
            // If the adjusted point now runs into an obstacle one tile above it, it is pulled back
            // to one tile below that obstacle's position.
            if (map.getATileFromVector2(new Vector2(v.x, v.y + TMXMap.tileSize), obstacles) != null)
                v.y = map.getATileFromVector2(new Vector2(v.x, v.y + TMXMap.tileSize), obstacles).GetPosition().y -
                      TMXMap.tileSize;

            points.Add(v);
        }

        // Stores the unjittered points, so any later request reusing this search heads for the
        // shared spot.
        savedpath = new List<UnityEngine.Vector2>();

        for (var c = 0; c < crewman.Count; c++)
        {
            if (crewman[c].pathsprite != null)
            {
                crewman[c].pathsprite.RemoveFromContainer();
                crewman[c].pathsprite.Clear();
                crewman[c].pathsprite = null;
            }

            var line = new FDrawingSprite();
            line = new FDrawingSprite("16x16white");
            line.SetLineThickness(1);
            line.SetLineColor(HexToColor(DBcyan()));
            if (crewman[c].isUsingStation)
                line.SetLineColor(HexToColor(DBgreen()));
            else if (crewman[c].isAttacking) line.SetLineColor(HexToColor(DBred()));
            line.SetLineCapStyle(FTDrawingCapStyle.ROUND);

            line.MoveTo(crewman[c].x, crewman[c].y - 8);
            if (points != null && points.Count > 0)
            {
                for (var i = 0; i < points.Count; i++)
                {
                    var addPath = points[i];

                    // Extra crewmen without an item get their last point spread sideways by up to
                    // 4.5 * crew count, capped at two tiles; for example, 3 crewmen allow plus or
                    // minus 13.5. The jitter is undone if it leaves no tile near the point's base
                    // or puts an obstacle above it.
                    if (crewman[c].itemToUse == "" && c != 0)
                        if (i == points.Count - 1)
                        {
                            var offset = 4.5f * crewman.Count;
                            if (offset > TMXMap.tileSize * 2)
                                offset = TMXMap.tileSize * 2;
                            addPath.x += UnityEngine.Random.Range(-offset, offset);

                            //now check to see if spot is good still
                            if (map.getATileFromVector2(new Vector2(addPath.x - 1, addPath.y + 6), obstacles) == null)
                                addPath = points[i];
                            else if (map.getATileFromVector2(new Vector2(addPath.x + 2, addPath.y + TMXMap.tileSize), obstacles) != null)
                                addPath = points[i];
                        }

                    crewman[c].addPathPoint(addPath);

                    // Removes the entry at index points.Count - 2 from the crewman's path when
                    // that point lies within 2 units vertically and 8 units overall of the point
                    // just added.
                    if (points.Count > 1)
                    {
                        if (Mathf.Abs(points[points.Count - 2].y - addPath.y) < 2 &&
                            Vector2.Distance(points[points.Count - 2], addPath) < 8 &&
                            crewman[c].getPath().Count >= points.Count - 1)
                        {
                            crewman[c].getPath().RemoveAt(points.Count - 2);
                        }
                    }

                    savedpath.Add(points[i]);

                    var dot = new CRobject();
                    if (i != points.Count - 1)
                    {
                        dot.width = 10;
                        dot.height = 10;
                    }
                    else
                    {
                        dot.setSprite("endmarker");
                    }

                    dot.x = addPath.x;
                    dot.y = addPath.y;

                    if (crewman[c].container != null)
                        crewman[c].container.AddChild(dot);

                    dot.sortZ = 3;
                    if (!crewman[c].isSelected)
                        dot.isVisible = false;

                    if (i > 0)
                        if (points[i] != Vector2.zero)
                        {
                            line.LineTo(addPath.x, addPath.y - TMXMap.tileSize / 2);
                            line.Flush();
                        }

                    crewman[c].addTempSprite(dot);
                }

                if (crewman[c].container != null)
                {
                    line.MoveToBack();
                    line.sortZ = 4;
                    crewman[c].container.AddChild(line);
                }

                crewman[c].pathsprite = line;
                // Records this search on the crewman before UpdatePathSPrite runs.
                crewman[c].lastPath = this;
                crewman[c].UpdatePathSPrite();
            }
            else
            {
                Debug.Log("couldn't form path");
            }
        }

        if (oldSearches == null)
            oldSearches = new List<AStar>();

        // Drops the oldest entry only once there are more than 50, so the cache can reach 51
        // entries.
        if (oldSearches.Count > 50)
            oldSearches.RemoveAt(0);

        // The crew list is emptied so this cached instance no longer counts as carrying any
        // crewman.
        crewman.Clear();
        if (savedpath != null)
            if (savedpath.Count > 0)
                oldSearches.Add(this);
    }
}
