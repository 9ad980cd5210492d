/*
 * Keeps the player's crew list and runs the crew each frame: selection by click, drag box and Tab,
 * right-click move and station orders, ship and planet path building, moving between ship and
 * planet, fire and leak damage, station use, idle need-driven AI, death handling and floating
 * health numbers. The constructor stores one shared instance in a static field, and the static
 * methods reach all state through it, so that constructor must run before any of them is called.
 * Each frame the static update calls instanceUpdate. After a start-up delay it processes new hires
 * and ship-planet transitions, updates each crewman in list order, then removes the dead and posts
 * one death event. Selection is kept twice, as each crewman's isSelected flag and as a list of
 * crew indexes, so list reordering and removals have to keep the two in step. Routes live on the
 * crewman: setting needsPath asks a later step to replace its raw target points with a real ship
 * or planet route.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using CalteNo.CTools;

public class CrewmenManager : FNode {
    /// <summary>
    /// Set by the constructor. Every static method that touches crew goes through it, and only
    /// getCrewmansIndex, getAllCrewmen, getCrewmanByIndex and getCrewmanById check it for null
    /// first.
    /// </summary>
    static CrewmenManager instance;
    /// <summary>
    /// Index at which the next Tab press starts looking for a crewman to select. It resets to 999,
    /// and while it is not below crew.Count the next Tab selects every crewman on the current ship
    /// and restarts the cycle at 0.
    /// </summary>
    public static int currentToggle = 999;
    /// <summary>
    /// Ordered crew list. Index 0 is the captain, and the numbers in selectedCrewmenIndexes are
    /// positions in this list.
    /// </summary>
    public List<Crewmen> crew;
    /// <summary>
    /// Holding queue filled by addCrewToHire. The next full pass of instanceUpdate joins each
    /// queued crewman to crew and then empties the queue.
    /// </summary>
    public static List<Crewmen> crewTohire;
    /// <summary>
    /// Grave markers placed when crewmen die on a planet. The list is static and outlives a
    /// manager, so the constructor detaches the previous set before clearing it.
    /// </summary>
    public static List<Grave> graves;
    /// <summary>
    /// Positions in crew of the selected crewmen, kept alongside each crewman's isSelected flag.
    /// When this list becomes empty, instanceUpdate clears any isSelected flag still set.
    /// </summary>
    List<int> selectedCrewmenIndexes;
    List<Vector2> explodeVectors;
    List<float> rotationSpeeds;
    /// <summary>
    /// Hold time before a drag box appears. It is counted down by modspeed times deltaTime while
    /// the left button is held. selectorCounterOG is its reset value, and a counter still equal to
    /// that value marks the first frame of a hold.
    /// </summary>
    float selectorCounter = 4f;
    float selectorCounterOG = 4f;
    bool shipDestroyed;
    /// <summary>
    /// True while the crew is on a planet level. It switches path building, collisions, hover
    /// checks and fog reveal between planet and ship handling. The constructor resets it to false.
    /// </summary>
    public static bool onPlanet;
    /// <summary>
    /// Drag-select box. It exists only after the hold delay has run out and is cleared and nulled
    /// when the left button is released.
    /// </summary>
    DragSelectBox selector;
    /// <summary>
    /// Mouse position in the visible ship's container, recorded on the first frame of a hold. It
    /// becomes the drag box's start corner.
    /// </summary>
    Vector2 selectSpot = Vector2.zero;
    public bool usedLeft;
    /// <summary>
    /// When true, instanceUpdate neither starts a drag box nor runs per-crewman click selection.
    /// instanceUpdate sets it back to false near the end of each full pass.
    /// </summary>
    public static bool avoidDeclick;
    /// <summary>
    /// Lets only one crewman per frame run the need search in handleAI. handleAI sets it when a
    /// search runs, and instanceUpdate clears it as the last step of a full pass.
    /// </summary>
    public bool searchedNeeds;
    /// <summary>
    /// While true, a crewman standing in a fire that someone else is fighting is not sent away to a
    /// random spot on the ship.
    /// </summary>
    public bool tempRemoveRepairAi;
    /// <summary>
    /// Start-up delay: instanceUpdate returns early until skipper, advanced each frame by modspeed
    /// times deltaTime, reaches skipMax (30). SetSkip overwrites skipper, so 30 or more ends the
    /// wait at once and 0 restarts it.
    /// </summary>
    float skipper;
    float skipMax = 30f;
    /// <summary>
    /// Set for the current frame if any non-boarding crewman Inspires(). It is passed to
    /// usingAStationGetExp for station experience.
    /// </summary>
    bool inspires;
    /// <summary>
    /// Sum of the positive TacticalBonus values of the crewmen updated this frame. It is zeroed at
    /// the start of every instanceUpdate, including frames cut short by the start-up delay, and
    /// read through GetDamageMod.
    /// </summary>
    public float damageMod;
    /// <summary>
    /// Once set, the station reassignment for hostile combat in instanceUpdate is not run again.
    /// </summary>
    public static bool didCombatFlip = false;
    /// <summary>
    /// Crewmen fading out of the ship on their way onto the planet. The planet path builders add
    /// them and HandleDisembarkingEmbarking works through and removes them.
    /// </summary>
    public List<Crewmen> disembarkers;
    /// <summary>
    /// Crewmen fading out of the planet on their way back into the ship. HandleBoardingShip adds
    /// them and HandleDisembarkingEmbarking works through and removes them.
    /// </summary>
    public List<Crewmen> barkers;

    /// <summary>
    /// Resets the per-level static flags, creates an empty crew and selection list, and makes this
    /// object the shared instance. Graves from an earlier manager are removed from the display
    /// before the static list is emptied.
    /// </summary>
    public CrewmenManager() {
        if (graves != null) {
            foreach (Grave gg in graves) {
                gg.RemoveAllChildren();
                gg.RemoveFromContainer();
            }
            graves.Clear();
        }
        else {
            graves = new List<Grave>();
        }
        currentToggle = 999;
        onPlanet = false;
        crew = new List<Crewmen>();
        selectedCrewmenIndexes = new List<int>();
        instance = this;
        avoidDeclick = false;
        tempRemoveRepairAi = false;
    }

    /// <summary>
    /// Pairs with OnceMoreALlowRepairAI. Both only flip tempRemoveRepairAi on the shared instance,
    /// which must already exist.
    /// </summary>
    public static void TempRemoveRepairAI() {
        instance.tempRemoveRepairAi = true;
    }

    public static void OnceMoreALlowRepairAI() {
        instance.tempRemoveRepairAi = false;
    }

    /// <summary>
    /// Maps a race name to a colour string taken from the instance's DB colour helpers. Only the
    /// all-lowercase or the capitalised spelling matches, so "HUMAN" or an unknown race gives an
    /// empty string.
    /// </summary>
    public static string GetRacialHexColor(string race) {
        if (race == "human" || race == "Human") {
            return instance.DBblue();
        }
        if (race == "kursha" || race == "Kursha") {
            return instance.DBred();
        }
        if (race == "kaidun" || race == "Kaidun") {
            return instance.DBwhite();
        }
        if (race == "anoa" || race == "Anoa") {
            return instance.DBlime();
        }
        if (race == "suna" || race == "Suna") {
            return instance.DBgreen();
        }
        if (race == "bashien" || race == "Bashien") {
            return instance.DBbrown();
        }
        return "";
    }

    /// <summary>
    /// Creates the static queue on first use. The crewman is not in crew yet: instanceUpdate's next
    /// full pass calls addCrewmanToGame for it and then sets it up further.
    /// </summary>
    public static void addCrewToHire(Crewmen crewman) {
        if (crewTohire == null) {
            crewTohire = new List<Crewmen>();
        }
        crewTohire.Add(crewman);
        crewman.PopHealthBar();
    }

    /// <summary>
    /// Does nothing when no crewman has ever been queued.
    /// </summary>
    public static void clearCrewTohire() {
        if (crewTohire != null) {
            crewTohire.Clear();
        }
    }

    /// <summary>
    /// Answers from the index list, not from the isSelected flags.
    /// </summary>
    public bool selectedACrewman() {
        if (selectedCrewmenIndexes.Count > 0) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sends each crewman standing on the planet map back toward the level's drop point. Orders,
    /// tasks, temporary sprites and selection are stripped first, and itemToUse becomes "ship".
    /// GeneratePLanetPathNEW then queues a planet route to that point. An airborne crewman keeps
    /// only the single raw point, because the builder returns at once for anyone off the ground.
    /// </summary>
    public static void leavingPlanet() {
        foreach (Crewmen c in instance.crew) {
            if (c.container == PlanetManager.getLevel().area.map) {
                c.clearPath();
                c.clearUsing();
                c.clearAI();
                c.clearTempSprites();
                c.isSelected = false;
                // The harvest logic treats "ship" as heading back to the ship, so these crewmen
                // are not sent off to gather on the way.
                c.itemToUse = "ship";
                c.addPathPoint(PlanetManager.getLevel().area.dropPoint);
                instance.GeneratePLanetPathNEW(c);
            }
        }
    }

    /// <summary>
    /// Linear search by reference. It returns 0 when no manager exists and 9999 when the crewman is
    /// not in crew, and neither of those is a checked position in the list.
    /// </summary>
    public static int getCrewmansIndex(Crewmen crewman) {
        if (instance != null) {
            for (int i = 0; i < instance.crew.Count; i++) {
                if (instance.crew[i] == crewman) {
                    return i;
                }
            }
        }
        else {
            return 0;
        }
        return 9999;
    }

    /// <summary>
    /// Appends the crewman to crew and builds its on-screen state. It binds the crewman to the ship
    /// at its stored index, sets the hover text to the full name, rolls a personality when
    /// personalityType is 99, hands out an Unarmed gun if it has none, and gives the captain flag
    /// and icon only when the crewman ends up at index 0. CrewDisplayManager.Reset flags the crew
    /// display for a rebuild.
    /// </summary>
    public static void addCrewmanToGame(Crewmen crewman) {
        CrewDisplayManager.Reset = true;
        crewman.showRightClick = false;
        crewman.showLeftClick = false;
        if (crewman.GetSelector() != null) {
            crewman.GetSelector().ShowSelector();
        }
        instance.crew.Add(crewman);
        Ship ship = ShipManager.getShipByIndex(crewman.getCurrentShipIndex());
        crewman.setCurrentShip(ship, crewman.getCurrentShipIndex());
        crewman.setNewHoverText(crewman.firstName + " " + crewman.lastName);
        if (crewman.personalityType == 99) {
            crewman.rollForPersonalityType();
        }
        // IndexOf runs after Add, so the captain flag only goes to a crewman added to an empty
        // crew.
        if (instance.crew.IndexOf(crewman) == 0) {
            crewman.isCaptain = true;
        }
        if (crewman.getGun() == null) {
            crewman.swapGun(new Unarmed());
        }
        if (instance.crew.IndexOf(crewman) == 0) {
            crewman.captainIcon();
        }
        else {
            crewman.crewIcon();
        }
        // Experience, rank, icon and health bar are set up after the icon choice so they reflect
        // the crewman's place in the list.
        crewman.checkEXPUP();
        crewman.CalculateRank();
        crewman.showIcon();
        crewman.addHealthBar();
        crewman.giveSelectorText("");
        crewman.GetSelector().ShowSelector();
        crewman.PopHealthBar();
    }

    /// <summary>
    /// Reapplies icons by list position, so after a reorder or removal the captain icon follows
    /// whoever is at index 0.
    /// </summary>
    public static void sortAllCrewmenIcons() {
        for (int i = 0; i < instance.crew.Count; i++) {
            if (i == 0) {
                instance.crew[i].captainIcon();
            }
            else {
                instance.crew[i].crewIcon();
            }
        }
    }

    /// <summary>
    /// Detaches every crewman from the display and empties crew. selectedCrewmenIndexes is left as
    /// it is; clearSelections skips any index at or past the end of crew.
    /// </summary>
    public static void clearAll() {
        foreach (Crewmen c in instance.crew) {
            c.RemoveAllChildren();
            c.RemoveFromContainer();
        }
        instance.crew.Clear();
    }

    public static bool hasSelectedACrewman() {
        return instance.selectedACrewman();
    }

    /// <summary>
    /// Clears nothing and leaves the flags untouched when the index list is already empty.
    /// </summary>
    public static void clearSelection() {
        if (hasSelectedACrewman()) {
            instance.clearSelections();
        }
    }

    /// <summary>
    /// Sets the flag and records the crewman's current position, keeping both forms of selection in
    /// step. Tab selection in the early tutorial uses it.
    /// </summary>
    public static void registerCrewmenSelected(Crewmen c) {
        c.isSelected = true;
        instance.selectedCrewmenIndexes.Add(instance.crew.IndexOf(c));
    }

    /// <summary>
    /// Indexes at or past the end of crew are skipped, because crewmen may have been removed after
    /// they were selected.
    /// </summary>
    public void clearSelections() {
        foreach (int i in selectedCrewmenIndexes) {
            if (i < crew.Count) {
                crew[i].isSelected = false;
            }
        }
        selectedCrewmenIndexes.Clear();
    }

    /// <summary>
    /// Rewrites each crewman's index to its list position and moves the captain flag to index 0.
    /// The whole update is skipped while the combat UI is active, so a reorder during combat leaves
    /// the old index and captain values until a later call.
    /// </summary>
    public static void updateIndexesAndCaptains() {
        if (UI_Combat.Active())
            return;

        CrewDisplayManager.Reset = true;
        for (int i = 0; i < instance.crew.Count; i++) {
            instance.crew[i].index = i;
            if (i == 0) {
                instance.crew[i].isCaptain = true;
                Ship s = ShipManager.getShipByIndex(instance.crew[i].getCurrentShipIndex());
            }
            else {
                instance.crew[i].isCaptain = false;
            }
        }
    }

    /// <summary>
    /// Moves the crewman to the front, which shifts every crewman that was ahead of it up by one.
    /// For example, crew [A, B, C] with C promoted becomes [C, A, B], and then indexes, captain
    /// flags and icons are refreshed. selectedCrewmenIndexes is not rewritten here.
    /// </summary>
    public static void setACrewmanAsCaptain(Crewmen crewman) {
        instance.crew.Remove(crewman);
        instance.crew.Insert(0, crewman);
        updateIndexesAndCaptains();
        sortAllCrewmenIcons();
    }

    /// <summary>
    /// Replaces crew with the crewmen rebuilt from save data and puts each one back on a ship map.
    /// A crewman whose saved ship index finds no ship is moved to ship 0. A crewman saved with a
    /// station id and standing inside that station's bounds powers it up and resumes using it at
    /// the station's position.
    /// </summary>
    public static void loadCrewMen() {
        instance.crew = SaveDataManager.loadandGenerateCrewmenData();
        for (int i = 0; i < instance.crew.Count; i++) {
            Ship ship = ShipManager.getShipByIndex(instance.crew[i].getCurrentShipIndex());
            if (ship == null) {
                // Ship 0 is the fallback, so a crewman without a ship still has a map to be added
                // to.
                instance.crew[i].setCurrentShip(ShipManager.getShipByIndex(0), 0);
                ship = ShipManager.getShipByIndex(0);
            }
            ship.map.AddChild(instance.crew[i]);
            instance.crew[i].checkEXPUP();
            instance.crew[i].CalculateRank();
            instance.crew[i].showIcon();
            instance.crew[i].addHealthBar();
            instance.crew[i].sortZ = 5f;
            if (i == 0) {
                instance.crew[i].captainIcon();
            }
            else {
                instance.crew[i].crewIcon();
            }
            // Rebinds using the ship's own currentIndex, which is correct after the ship-0
            // fallback above.
            instance.crew[i].setCurrentShip(ship, ship.currentIndex);
            instance.crew[i].showIcon();
            if (instance.crew[i].personalityType == 99) {
                instance.crew[i].rollForPersonalityType();
            }
            // An empty itemToUse means the crewman was not using anything when saved.
            if (instance.crew[i].itemToUse != "") {
                foreach (Stations s in ship.getAllStations()) {
                    if (s.id == instance.crew[i].itemToUse) {
                        // The station is resumed only if the saved position lies inside its
                        // bounding box. Otherwise itemToUse stays set but nothing is started here.
                        if (s.boundingBox().Contains(instance.crew[i].GetPosition())) {
                            s.powerUp();
                            instance.crew[i].GoAndUseAStation(s);
                            instance.crew[i].SetPosition(s.GetPosition());
                            // desiredPosition is matched to the new position so the per-frame
                            // SetAtDesiredPosition does not pull the crewman back.
                            instance.crew[i].desiredPosition = instance.crew[i].GetPosition();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Planet path builder that runs AStar directly against the area's obstacles, ladders and
    /// special tiles. Its ship branch is the same as GeneratePLanetPathNEW's. needsPath is cleared
    /// before any check, so a crewman without points or off the ground loses the request.
    /// </summary>
    void generatePlanetPath(Crewmen crewman) {
        crewman.needsPath = false;
        if (crewman.getPathCount() > 0 && crewman.onGround) {
            //if you are in the ship and outside and the True path position
            if (crewman.container == ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).map) {
                // Crewmen barred from disembarking, or any crewman while the ship takes off, only
                // get a route inside the ship.
                if (crewman.cannotDisembark || PlanetManager.TakingOff()) {
                    generateShipPath(crewman);
                    return;
                }
                bool outside = true;
                // A first path point of Vector2.zero skips the tile test and so counts as outside
                // the ship.
                if (crewman.getPathVectFromIndex(0) != Vector2.zero) {
                    foreach (TMXTile tile in ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).background.tiles) {
                        // The target is converted from the crewman's container into each tile's
                        // container before the bounds test, because tile bounds are in that space.
                        Vector2 loc = crewman.container.LocalToOther(crewman.getPathVectFromIndex(0), tile.container);
                        if (tile.boundingBox().Contains(loc)) {
                            outside = false;
                            break;
                        }
                    }
                }
                if (!crewman.cannotDisembark) {
                    // A target outside every background tile means the crewman is leaving. Any
                    // station it held is released, and it joins disembarkers instead of getting a
                    // route.
                    if (outside) {
                        if (crewman.itemToUse != "") {
                            Stations s = ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).GetStationById(crewman.itemToUse);
                            if (s != null) {
                                s.clearUser();
                                crewman.clearUsing();
                            }
                        }
                        if (disembarkers == null) {
                            disembarkers = new List<Crewmen>();
                        }
                        disembarkers.Add(crewman);
                        return;
                    }
                }
                generateShipPath(crewman);
                return;
            }
            else {
                //if you were still falling, you didn't get to here through the special vector
                if (!crewman.onGround) {
                    //IF YOU WENT THROUGH THE GROUND BEFORE GETTING HERE
                    if (crewman.yspeed > 0) {
                        crewman.yspeed = 0;
                    }
                    crewman.stopAll();
                    return;
                }
                else {
                    if (!crewman.wasReset || crewman.onGround) {
                        if (crewman.wasReset && crewman.AIencounteredwall) {
                            return;
                        }
                        AStar astar = new AStar();
                        //IMPORTANT: CAPTURE THIS BEFORE ANYTHING ELSE AND THEN ADD IT TO THE CONSTRUCTED PATH
                        Vector2 savePoint = crewman.getPathVectFromIndex(0);
                        crewman.wasReset = false;
                        crewman.clearPath();
                        crewman.stopAll();
                        crewman.needsPath = false;
                        Vector2 start = new Vector2(crewman.x, crewman.y);
                        if (crewman.currentTile != null) {
                            // From a known tile, the start is that tile's x and its y raised by
                            // 16.
                            start = new Vector2(crewman.currentTile.x, crewman.currentTile.y + 16);
                        }
                        astar.GeneratePath(crewman, start, savePoint, PlanetManager.getLevel().area.map, PlanetManager.getLevel().area.obstacles, PlanetManager.getLevel().area.getLadders(), PlanetManager.getLevel().area.getSpecialTiles());
                    }
                }
            }
        }
        return;
    }

    /// <summary>
    /// True when some option the crewman offers shares a set flag (guard, gather, reload or return)
    /// with the chosen option. Flags are tested in that order for each option, and an empty option
    /// list gives false.
    /// </summary>
    public bool CrewmenHasOption(Crewmen c, SELoption option) {
        foreach (SELoption o in c.getoptions()) {
            if (o.isGuard && option.isGuard) {
                return true;
            }
            else if (o.isGather && option.isGather) {
                return true;
            }
            else if (o.isReload && option.isReload) {
                return true;
            }
            else if (o.isReturn && option.isReturn) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Applies a planet command to every selected crewman that offers it. Guard needs a gun. Gather
    /// sets goAndHarvest. Return and reload act only on crewmen on the planet map: they point them
    /// at the centre of their ship's adjusted bounds and set needsPath so a later step builds the
    /// route. Reload also saves the current position in miscPoint, and handlePlanetMechanics sends
    /// the crewman back there after refilling ammo.
    /// </summary>
    public static void handlecrewmenUsedSelectedOption(SELoption option) {
        foreach (Crewmen c in instance.crew) {
            if (c.isSelected && instance.CrewmenHasOption(c, option)) {
                if (option.isGuard && c.getGun() != null) {
                    c.clearUsing();
                    c.clearAI();
                    c.guard = true;
                    c.stopAll();
                    c.clearPath();
                    c.clearTempSprites();
                    c.previousWasHarvest = false;
                    // previousWasGuard lets handlePlanetMechanics put the crewman back on guard
                    // after an interruption such as a finished attack.
                    c.previousWasGuard = true;
                }
                else if (option.isGather) {
                    c.clearUsing();
                    c.clearAI();
                    // HandleGatherAI picks the nearest free resource for goAndHarvest crewmen on a
                    // later frame.
                    c.goAndHarvest = true;
                    c.previousWasHarvest = true;
                    c.stopAll();
                    c.clearPath();
                    c.clearTempSprites();
                }
                else if (option.isReturn && c.container == PlanetManager.getLevel().area.map) {
                    c.clearUsing();
                    c.clearAI();
                    c.previousWasGuard = false;
                    c.previousWasHarvest = false;
                    c.stopAll();
                    c.clearPath();
                    c.clearTempSprites();
                    c.addPathPoint(ShipManager.getShipByIndex(c.getCurrentShipIndex()).ADJboundingBox().center);
                    c.needsPath = true;
                    // handlePlanetMechanics does not act on the "return" marker itself; the
                    // crewman simply walks to the ship centre.
                    c.itemToUse = "return";
                }
                else if (option.isReload && c.container == PlanetManager.getLevel().area.map) {
                    Debug.Log("return!");
                    c.clearUsing();
                    c.clearAI();
                    c.previousWasGuard = false;
                    c.previousWasHarvest = false;
                    c.stopAll();
                    c.clearPath();
                    c.clearTempSprites();
                    c.addPathPoint(ShipManager.getShipByIndex(c.getCurrentShipIndex()).ADJboundingBox().center);
                    c.needsPath = true;
                    c.itemToUse = "reload";
                    // miscPoint is the spot the crewman walks back to once the reload finishes
                    // inside the ship.
                    c.miscPoint = c.GetPosition();
                }
            }
        }
    }

    /// <summary>
    /// Collects crewmen whose container is either the planet map or the map of the ship returned by
    /// PlanetManager.getship(), which covers the landing party and anyone still aboard that ship.
    /// </summary>
    public static List<Crewmen> GetAllPlanetCrewmen() {
        List<Crewmen> result = new List<Crewmen>();
        for (int i = 0; i < instance.crew.Count; i++) {
            if (instance.crew[i].container == PlanetManager.getLevel().area.map || instance.crew[i].container == PlanetManager.getship().map) {
                result.Add(instance.crew[i]);
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the manager's own list, so a caller that adds or removes entries changes crew
    /// directly. Returns null before any manager exists.
    /// </summary>
    public static List<Crewmen> getAllCrewmen() {
        if (instance == null)
            return null;
        return instance.crew;
    }

    /// <summary>
    /// Returns null when no manager exists or i is past the end of crew.
    /// </summary>
    public static Crewmen getCrewmanByIndex(int i) {
        if (instance != null && i < instance.crew.Count)
            return instance.crew[i];
        return null;
    }

    /// <summary>
    /// Resetting currentToggle to 999 also restarts the Tab cycle, so the next Tab selects everyone
    /// on the current ship.
    /// </summary>
    public void clearCurrentSelection() {
        currentToggle = 999;
        clearSelection();
    }

    /// <summary>
    /// Per-crewman selection check, run each frame. It returns early while V is held, while comms,
    /// events, a yes/no prompt or the soft pause is active, while the mouse is over log, trade,
    /// space, planet or combat panels, and in some tutorial stages. Otherwise it shows the select
    /// cursor on hover, then handles either drag-box selection on release or single-click
    /// selection, both only for crewmen on the ship currently shown.
    /// </summary>
    public void checkForCrewSelect(Crewmen crewman) {
        if (Input.GetKey(KeyCode.V)) {
            return;
        }
        if (UI_Combat.Active()) {
            if (UI_Combat.Hovering()) {
                return;
            }
        }
        if (UI_Comms.Active() || UI_Events.Active() || YesNoPrompt.active() || PauseManager.softPause) {
            return;
        }
        if (UI_Log.Active() && UI_Log.Hovering()) {
            return;
        }
        if (UI_Comms.Active() && UI_Comms.Hovering()) {
            return;
        }
        if (UI_Trade.active() && UI_Trade.Hovering()) {
            return;
        }
        if (UI_Space.HoveringUI() || UI_Planets.Hovering()) {
            return;
        }
        if (!TutorialManager.TutorialComplete()) {
            // Tutorial levels of 997 and above block all crew selection.
            if (TutorialManager.TutorialLevel() >= 997) {
                return;
            }
            // At tutorial level 2 or below, only the last crewman in the list or a dronecopter can
            // be picked.
            if (TutorialManager.TutorialLevel() <= 2 && crew.IndexOf(crewman) != crew.Count - 1 && crewman.race != "dronecopter") {
                return;
            }
        }
        if (!crewman.canBeClicked) {
            return;
        }
        if (crewman.container != null) {
            Vector2 mouse = crewman.container.GetLocalMousePosition();
            // The hover cursor is only offered for an unselected crewman on the ship currently
            // shown.
            if (!PauseManager.softPause && !UI_Comms.Active() && !crewman.isSelected && crewman.getCurrentShipIndex() == ShipManager.getCurrentIndex()) {
                if (crewman.boundingBox().Contains(mouse)) {
                    MouseManager.selectorCursor();
                }
            }
            //drag box selection
            if (selector != null && selector.active && Input.GetMouseButtonUp(0) && crewman.container != null) {
                if (!selector.cleared) {
                    clearCurrentSelection();
                    selector.cleared = true;
                }
                // A crewman is inside the box when its position, converted into the box's
                // container, lies in the box. It also counts when the box's start point, converted
                // into the crewman's container, lies on the crewman, so a tiny drag that starts on
                // one crewman still selects it.
                Vector2 crewPos = selector.container.OtherToLocal(crewman.container, crewman.GetPosition());
                Vector2 startPos = crewman.container.OtherToLocal(selector.container, selector.startPoint);
                if (selector.boundingBox().Contains(crewPos) || crewman.boundingBox().Contains(startPos)) {
                    if (!crewman.isSelected && crewman.getCurrentShipIndex() == ShipManager.getCurrentIndex()) {
                        crewman.isSelected = true;
                        crewman.SelectedFlash();
                        // The level-up effect is reused as the selection flash and sent behind the
                        // crewman.
                        FXObject o = new FXObject();
                        o.callLevelUpEffect();
                        crewman.AddChild(o);
                        SpecialFX.runSpecialEffect(o);
                        o.MoveToBack();
                        o.sortZ = 0;
                        selectedCrewmenIndexes.Add(crew.IndexOf(crewman));
                        MouseManager.registerLeftUsed();
                        TextAlertManager.newDetailsAlert(crewman.details());
                        ShipManager.clearStationsSelection();
                        // With a click-sound list, one random entry plays. Otherwise the crewman's
                        // single sound plays. If it has neither, a default list of four select
                        // sounds is stored for next time and nothing plays now.
                        if (crewman.clickSound != null) {
                            int index = Random.Range(0, crewman.clickSound.Count);
                            CRSoundManager.playSoundEffect(crewman.clickSound[index]);
                            return;
                        }
                        if (crewman.sound != "") {
                            CRSoundManager.playSoundEffect(crewman.sound);
                            return;
                        }
                        crewman.clickSound = new List<string>();
                        crewman.clickSound.Add("races/npc_select_01");
                        crewman.clickSound.Add("races/npc_select_02");
                        crewman.clickSound.Add("races/npc_select_03");
                        crewman.clickSound.Add("races/npc_select_04");
                    }
                }
                // Returning here keeps a release that finished a drag box from also being handled
                // as a single click.
                return;
            }
            //single click selection
            if (MouseManager.useLeft()) {
                if (crewman.boundingBox().Contains(mouse)) {
                    if (!crewman.isSelected && crewman.getCurrentShipIndex() == ShipManager.getCurrentIndex()) {
                        if (!Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift)) {
                            clearCurrentSelection();
                        }
                        crewman.isSelected = true;
                        FXObject o = new FXObject();
                        o.callLevelUpEffect();
                        crewman.AddChild(o);
                        SpecialFX.runSpecialEffect(o);
                        o.MoveToBack();
                        o.sortZ = 0;
                        crewman.SelectedFlash();
                        selectedCrewmenIndexes.Add(crew.IndexOf(crewman));
                        MouseManager.registerLeftUsed();
                        TextAlertManager.newDetailsAlert(crewman.details());
                        ShipManager.clearStationsSelection();
                        // Unlike the drag branch, no default sound list is created here when the
                        // crewman has neither sound.
                        if (crewman.clickSound != null) {
                            int index = Random.Range(0, crewman.clickSound.Count);
                            CRSoundManager.playSoundEffect(crewman.clickSound[index]);
                        }
                        else if (crewman.sound != "") {
                            CRSoundManager.playSoundEffect(crewman.sound);
                        }
                    }
                }
                else if (crewman.isSelected && !Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift)) {
                    clearCurrentSelection();
                }
            }
        }
    }

    /// <summary>
    /// Turns the last point of the crewman's path into a ship route. It snaps that target to the
    /// nearest background tile of the crewman's ship and walks straight when no obstacle tile
    /// crosses the line, otherwise it routes through an elevator. Nothing happens unless the
    /// crewman is on its own ship's map and has a point.
    /// </summary>
    void generateShipPath(Crewmen crewman) {
        if (crewman.container != null && crewman.container == ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).map) {
            if (crewman.getPathCount() > 0) {
                // Only the final target is kept; any intermediate points are discarded by
                // clearPath.
                Vector2 end = crewman.getPathVectFromIndex(crewman.getPathCount() - 1);
                crewman.clearPath();
                // 999 marks "no tile found" and the huge starting distance lets any tile win the
                // first comparison.
                int index = 999;
                float closestDisance = 10000000000000f;
                Ship s = ShipManager.getShipByIndex(crewman.getCurrentShipIndex());
                for (int i = 0; i < s.background.tiles.Count; i++) {
                    float dist = Vector2.Distance(s.background.tiles[i].GetPosition(), end);
                    if (dist < closestDisance) {
                        index = i;
                        closestDisance = dist;
                    }
                }
                if (index != 999) {
                    TMXTile t = s.background.tiles[index];
                    //no walls between
                    if (!hasWallBetweenTWoPoints(crewman.GetPosition(), t.GetPosition(), s)) {
                        crewman.needsPath = false;
                        Vector2 pos = t.GetPosition();
                        List<Crewmen> selectedCrew = getSelectedCrewmen();
                        // When several crewmen are selected, everyone except the first selected
                        // one and those heading for a station has the target x jittered by up to 3
                        // units per selected crewman, so the group does not land on one spot. With
                        // 4 selected the offset lies between -12 and 12.
                        if (selectedCrew != null && selectedCrew.Count > 1 && crewman != selectedCrew[0] && crewman.itemToUse == "") {
                            float amt = 3 * selectedCrew.Count;
                            pos.x += Random.Range(-amt, amt);
                        }
                        crewman.addPathPoint(pos);
                    }
                    else {
                        //has to climb elevator
                        float yDiff = Mathf.Abs(t.y - crewman.y);
                        float xDiff = Vector2.Distance(t.GetPosition(), crewman.GetPosition());

                        int finalIndex = 999;
                        if (hasWallBetweenTWoPoints(crewman.GetPosition(), t.GetPosition(), s)) {
                            yDiff += Ship.tileSize;
                        }
                        if (yDiff >= Ship.tileSize && s.hasElevator()) {
                            closestDisance = 9999999.0f;
                            int elIndex = 999;
                            // Looks at each elevator reachable from the crewman without crossing a
                            // wall, then at its partner (the elevator whose id equals its goalID).
                            // A partner with a clear line to the target is taken at once, and
                            // setting i to 100 also ends the outer loop. Otherwise that elevator
                            // is remembered as a fallback.
                            for (int i = 0; i < s.getElevators().Count; i++) {
                                // Elevator test points are raised half a tile so the wall test
                                // runs from their middle.
                                Vector2 inter = new Vector2(s.getElevators()[i].x, s.getElevators()[i].y + ShipMap.tileSize / 2);
                                //if no wall to elevator
                                //you can see the elevator and there are no walls
                                if (!hasWallBetweenTWoPoints(crewman.GetPosition(), inter, s)) {
                                    //check other elevator
                                    foreach (ShipElevator e in s.getElevators()) {
                                        if (e.id == s.getElevators()[i].goalID) {
                                            float dist = Vector2.Distance(e.GetPosition(), t.GetPosition());
                                            Vector2 interr = new Vector2(e.x, e.y + ShipMap.tileSize / 2);
                                            if (!hasWallBetweenTWoPoints(t.GetPosition(), interr, s)) {
                                                elIndex = i;
                                                dist = 0;
                                                i = 100;
                                                break;
                                            }
                                            else {
                                                if (dist < closestDisance) {
                                                    dist = closestDisance;
                                                    elIndex = i;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            finalIndex = elIndex;
                            // With an elevator chosen, the route is elevator then target tile. If
                            // none qualifies, the path stays empty.
                            if (finalIndex != 999) {
                                crewman.addPathPoint(s.getElevators()[finalIndex].GetPosition());
                                crewman.addPathPoint(t.GetPosition());
                                return;
                            }
                        }
                        else {
                            // A ship without elevators gets the target tile as its only point,
                            // even though a wall was found in between.
                            crewman.addPathPoint(t.GetPosition());
                        }
                    }
                }
            }
        }
        return;
    }

    // HAS WALL BETWEEN TWO POINTS FOR SHIP
    bool hasWallBetweenTWoPoints(Vector2 a, Vector2 b, Ship ship) {
        for (int t = 0; t < ship.obstacles.tiles.Count; t++) {
            if (ship.obstacles.tiles[t].gotLineIntersection(a, b)) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Planet path builder used by generatePath whenever onPlanet is set. A crewman on its ship's
    /// map is either routed on the ship or queued to disembark when the target lies outside the
    /// ship's tiles. A crewman on the planet map gets a route request handed to CRAstar from its
    /// current tile to the first path point. The early return for airborne crewmen drops the
    /// request, since callers clear needsPath before calling.
    /// </summary>
    public void GeneratePLanetPathNEW(Crewmen crewman) {
        if (!crewman.onGround) {
            return;
        }
        crewman.needsPath = false;
        if (crewman.getPathCount() > 0 && crewman.onGround) {
            //if you are in the ship and outside and the True path position
            if (crewman.container == ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).map) {
                // Crewmen barred from disembarking, or any crewman while taking off, stay on the
                // ship route.
                if (crewman.cannotDisembark || PlanetManager.TakingOff()) {
                    generateShipPath(crewman);
                    return;
                }
                bool outside = true;
                if (crewman.getPathVectFromIndex(0) != Vector2.zero) {
                    foreach (TMXTile tile in ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).background.tiles) {
                        Vector2 loc = crewman.container.LocalToOther(crewman.getPathVectFromIndex(0), tile.container);
                        if (tile.boundingBox().Contains(loc)) {
                            outside = false;
                            break;
                        }
                    }
                }
                if (!crewman.cannotDisembark) {
                    // A target outside every ship tile means leaving: any station held is released
                    // and the crewman joins disembarkers instead of getting a route.
                    if (outside) {
                        if (crewman.itemToUse != "") {
                            Stations s = ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).GetStationById(crewman.itemToUse);
                            if (s != null) {
                                s.clearUser();
                                crewman.clearUsing();
                            }
                        }
                        if (disembarkers == null) {
                            disembarkers = new List<Crewmen>();
                        }
                        disembarkers.Add(crewman);
                        return;
                    }
                }
                generateShipPath(crewman);
                return;
            }
            else {
                //if you were still falling, you didn't get to here through the special vector
                if (!crewman.onGround) {
                    //IF YOU WENT THROUGH THE GROUND BEFORE GETTING HERE
                    if (crewman.yspeed > 0) {
                        crewman.yspeed = 0;
                    }
                    crewman.stopAll();
                    return;
                }
                else {
                    if (!crewman.wasReset || crewman.onGround) {
                        // itemToUse is saved before stopAll and clearPath and written back after
                        // them, so the crewman keeps its target across the reset.
                        string itemToUse = crewman.itemToUse;
                        // A crewman moved back by the wall check in instanceUpdate that also has
                        // AIencounteredwall set gets no new route this time.
                        if (crewman.wasReset && crewman.AIencounteredwall) {
                            return;
                        }
                        if (crewman.container == PlanetManager.getLevel().area.map) {
                            // The mouse position is only a fallback; when the crewman has a point,
                            // its first point is the destination.
                            Vector2 end = PlanetManager.getLevel().area.map.GetLocalMousePosition();
                            if (crewman.getPath().Count > 0) {
                                end = crewman.getPath()[0];
                            }
                            crewman.wasReset = false;
                            crewman.stopAll();
                            crewman.clearPath();
                            crewman.itemToUse = itemToUse;
                            Vector2 start = crewman.GetPosition();
                            // From a known tile, the start is that tile's position raised half a
                            // tile.
                            if (crewman.currentTile != null) {
                                start = crewman.currentTile.GetPosition();
                                start.y += Ship.tileSize / 2;
                            }
                            // No point is added here: the route comes from CRAstar.AddPathToDo,
                            // and until it arrives the crewman's path is empty.
                            CRAstar.AddPathToDo(start, end, PlanetManager.getLevel().area.map, PlanetManager.getLevel().area.getLadders(), crewman);
                        }
                    }
                }
            }
        }
        return;
    }

    /// <summary>
    /// Chooses by the static onPlanet flag, not by the crewman's container. GeneratePLanetPathNEW
    /// itself falls back to the ship route when the crewman is on its ship.
    /// </summary>
    void generatePath(Crewmen crewman) {
        if (!onPlanet)
            generateShipPath(crewman);
        else
            GeneratePLanetPathNEW(crewman);
    }

    /// <summary>
    /// Static entry point for callers outside the manager; it needs the shared instance.
    /// </summary>
    public static void CheckAnyCrewmanForMove(Crewmen crewman) {
        instance.checkCrewmanForMove(crewman);
    }

    /// <summary>
    /// Handles right-click move orders and, between orders, steers the crewman along its path. A
    /// right-button release on a selected crewman replaces its path with the clicked point, cancels
    /// a chat or attack the order leaves behind, spawns a go-to marker and sets needsPath. With a
    /// path and no new order it pushes left or right toward the next point and may jump on the
    /// planet. With no path it may jump up to a harvest node or it stops.
    /// </summary>
    public void checkCrewmanForMove(Crewmen crewman) {
        // A crewman still counting down boarded takes no orders and is not steered.
        if (crewman.boarded > 0)
            return;
        if (UI_Combat.Active()) {
            if (UI_Combat.Hovering()) {
                return;
            }
        }
        if (!onPlanet) {
            if (UI_Space.HoveringUI()) {
                return;
            }
        }
        // hasMoveCommand is reset at the end of the crewman's pass in instanceUpdate, so a second
        // call in the same frame, such as through CheckAnyCrewmanForMove, does not repeat the
        // order.
        if (!crewman.hasMoveCommand && Input.GetMouseButtonUp(1) && crewman.isSelected && crewman.container != null && !Input.GetKey(KeyCode.V) && !ShipMenu.active()) {
            if (!onPlanet) {
                // In space, orders only reach crewmen on the ship currently shown.
                if (ShipManager.getCurrentlyVisibleShip() != ShipManager.getShipByIndex(crewman.getCurrentShipIndex())) {
                    return;
                }
            }
            if (crewman.onLadder) {
                return;
            }
            // Ordering a chatting crewman away also frees its partner if that partner is still
            // chatting with this one.
            if (crewman.wantsToTalk) {
                Crewmen c = getCrewmanById(crewman.itemToUse);
                if (c != null) {
                    if (c.wantsToTalk && c.inUse && c.itemToUse == crewman.id) {
                        c.clearUsing();
                    }
                }
                crewman.clearUsing();
            }
            // A click within 4 units of the last ordered point, measured in the manager's own
            // space, is ignored.
            if (Vector2.Distance(crewman.lastClick, GetLocalMousePosition()) < 4) {
                return;
            }
            Vector2 pos = crewman.container.GetLocalMousePosition();
            // On the planet, a job target is dropped when the click misses the resource node it
            // names, or when its id names neither a node nor an NPC.
            if (onPlanet && crewman.itemToUse != "" && crewman.container == PlanetManager.getLevel().area.map) {
                ResourceNode n = PlanetManager.getResourceByID(crewman.itemToUse);
                if (n != null) {
                    if (!n.boundingBox().Contains(pos)) {
                        crewman.itemToUse = "";
                        crewman.clearUsing();
                    }
                }
                else {
                    NPC npc = PlanetManager.getLevel().GetNPCById(crewman.itemToUse);
                    if (npc == null) {
                        crewman.itemToUse = "";
                        crewman.clearUsing();
                    }
                }
            }
            // The old path is kept in previousPath before being cleared.
            crewman.previousPath = crewman.getPath();
            crewman.clearPath();
            crewman.clearTempSprites();
            crewman.clearAI();
            crewman.pathAttempts = 3;
            if (Random.Range(0, 1000) == 7000 && (getCrewmanById(crewman.id) != null)) {
                int rand = Random.Range(0, 100);
                if (rand > 50) {
                    crewman.addTrait(new Trait_starathlete());
                }
                else {
                    crewman.addTrait(new Trait_tightgenes());
                }
            }
            // The clicked point is a raw target; needsPath set below has it replaced by a real
            // route.
            crewman.addPathPoint(pos);
            crewman.lastClick = GetLocalMousePosition();
            crewman.hasMoveCommand = true;
            // The go-to marker is placed at the clicked point in the crewman's container, drawn
            // above the map.
            FXObject o = new FXObject();
            o.callGOTO();
            o.x = pos.x;
            o.y = pos.y;
            o.sortZ = 100;
            crewman.container.AddChild(o);
            SpecialFX.runSpecialEffect(o);
            crewman.clearAI();
            crewman.previousWasHarvest = false;
            crewman.previousWasGuard = false;
            if (onPlanet) {
                // A new order on the planet ends any attack and returns the crewman to standing
                // idle.
                if (crewman.isAttacking) {
                    crewman.itemToUse = "";
                    crewman.isAttacking = false;
                    crewman.pleasePunch = false;
                    crewman.inUse = false;
                    crewman.RemoveGray();
                    crewman.isStanding = false;
                    crewman.standIdle = true;
                }
            }
            crewman.needsPath = true;
            // Random.Range(0, 100) returns 0 to 99, so values 96 to 99 give about a 4% chance of a
            // spoken reply outside combat.
            if (Random.Range(0, 100) > 95 && !UI_Combat.Active()) {
                crewman.CommandedResponse();
            }
        }
        else if (crewman.getPathCount() > 0) {
            //JUMP LOGIC
            if (!PauseManager.tacticalPause) {
                // distP is forced to 0 in space or while on ship 0's map, so there the crewman
                // always steers. On the planet map, a next point 64 or more units away is dropped
                // through missedPointClearPath.
                float distP = Vector2.Distance(crewman.getPathVectFromIndex(0), crewman.GetPosition());
                if (!onPlanet || crewman.container == ShipManager.getShipByIndex(0).map) {
                    distP = 0;
                }
                if (distP < 64) {
                    float dist = Mathf.Abs(crewman.getPathVectFromIndex(0).x - crewman.x);
                    // Within 2 units horizontally the crewman is not turned around: it keeps
                    // pushing only if already facing the point.
                    if (crewman.getPathVectFromIndex(0).x > crewman.x) {
                        if (!(dist < 2 && !crewman.IsFacingRight()))
                            crewman.goRight(crewman.getPathVectFromIndex(0));
                    }
                    if (crewman.getPathVectFromIndex(0).x < crewman.x) {
                        if (!(dist < 2 && crewman.IsFacingRight()))
                            crewman.goLeft(crewman.getPathVectFromIndex(0));
                    }
                }
                else {
                    if (onPlanet) {
                        crewman.missedPointClearPath(0f);
                    }
                }
                //CAVEMAN COLLISION FAKE
                Vector2 center = new Vector2(crewman.x, crewman.y - crewman.height / 2 + ShipMap.tileSize / 2);
                // yDist compares the next point's height with a spot half a tile above y minus
                // half the crewman's height.
                float yDist = Mathf.Abs(crewman.getPathVectFromIndex(0).y - center.y);
                // If checkIfPointPassed used up the path, a crewman still moving is stopped and
                // the rest is skipped.
                crewman.checkIfPointPassed();
                if (crewman.getPath().Count <= 0) {
                    if (crewman.moveForward || crewman.moveBackward || crewman.isMoving) {
                        crewman.stopAll();
                        return;
                    }
                }
                if (crewman.getPath().Count > 0 && onPlanet) {
                    // On the planet the crewman jumps when the next point is more than 7.5 units
                    // off that spot vertically, not inside its own bounds, and within four and a
                    // half tiles, and the crewman is not on its ship's map.
                    if (yDist > 7.5f) {
                        if (!crewman.boundingBox().Contains(crewman.getPathVectFromIndex(0))) {
                            if (crewman.container != ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).map) {
                                if (Vector2.Distance(crewman.getPathVectFromIndex(0), crewman.GetPosition()) <= ShipMap.tileSize * 4 + ShipMap.tileSize / 2) {
                                    crewman.jump();
                                }
                            }
                        }
                    }
                }
            }
        }
        else {
            if (crewman.onLadder) {
                crewman.onLadder = false;
            }
            if (onPlanet) {
                // An idle harvester with no path, standing still or landing, with a node target
                // and not queued for a route, jumps when the node is within a tile horizontally
                // and higher by at most four and a half tiles. Otherwise, or if the node is gone,
                // it drops the job.
                if (!crewman.inUse && crewman.goAndHarvest && crewman.getPathCount() <= 0 && crewman.xspeed == 0f && crewman.yspeed <= 0f && crewman.itemToUse != "" && crewman.itemToUse != "ship" && !AStar.isPlayerInList(crewman)) {
                    ResourceNode node = PlanetManager.getResourceByID(crewman.itemToUse);
                    if (node != null) {
                        float xDiff = Mathf.Abs(node.x - crewman.x);
                        float yDiff = Mathf.Abs(node.y - crewman.y);
                        if (xDiff < ShipMap.tileSize && node.y > crewman.y && yDiff <= ShipMap.tileSize * 4 + ShipMap.tileSize / 2) {
                            crewman.jump();
                        }
                        else {
                            crewman.clearUsing();
                            crewman.clearAI();
                        }
                    }
                    else {
                        crewman.clearUsing();
                        crewman.clearAI();
                    }
                }
            }
            // With no path left, any leftover movement is stopped.
            if (crewman.moveForward || crewman.moveBackward || crewman.isMoving) {
                crewman.stopAll();
            }
        }
        if (onPlanet) {
            CheckForFogClear(crewman);
        }
    }

    /// <summary>
    /// Converts the crewman's grid position into the area's tile coordinates and reveals the tiles
    /// around it. The row index is flipped against columnLength and the column is offset. For
    /// example, gridpos [3, 10] with columnLength 40 becomes [10, 30] before UpdateTilesForDistance
    /// is called.
    /// </summary>
    public static void CheckForFogClear(Crewmen crewman) {
        if (onPlanet && crewman.container ==PlanetManager.getLevel().area.map) {
            int[] gridpos = PlanetManager.getLevel().area.map.getActorGridposition(crewman);
            gridpos[1] = PlanetManager.getLevel().area.map.columnLength - gridpos[1];
            gridpos[0] += 7;
            PlanetManager.getLevel().area.UpdateTilesForDistance(gridpos, 24, 15);
        }
    }

    /// <summary>
    /// Second route build in the same frame. It catches a needsPath set by checkCrewmanForMove
    /// after the main build step, and unlike that step it does not wait for elevator rides or
    /// knockback.
    /// </summary>
    void handleMovementAI(Crewmen crewman) {
        //PATH GENERATION

        if (crewman.needsPath) {
            //generate more accurate path
            crewman.needsPath = false;
            generatePath(crewman);
        }
    }

    /// <summary>
    /// On the planet map the level checks its own doors. Doors of the crewman's ship are checked in
    /// either case, and any that overlap the crewman register a collision.
    /// </summary>
    void handleDoors(Crewmen crewman) {
        if (onPlanet) {
            if (crewman.container == PlanetManager.getLevel().area.map) {
                PlanetManager.getLevel().checkActorAgainstDoors(crewman);
            }
        }
        List<ShipDoor> doors = ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getDoors();
        if (doors != null) {
            for (int i = 0; i < doors.Count; i++) {
                if (doors[i].boundingBox().CheckIntersect(crewman.boundingBox())) {
                    doors[i].registerCollision();
                }
            }
        }
    }

    /// <summary>
    /// For a crewman on its ship's map: fires in its room send idle, unselected crewmen to fight
    /// them within tutorial limits, fires touching the crewman hurt it on every call, and hull
    /// leaks in space drain oxygen and then health. A crewman that is not on its ship's map while
    /// in space makes ShipMenu resort the crew onto ships by container.
    /// </summary>
    public void handleFiresAndLeakDamage(Crewmen crewman) {
        Ship ship = ShipManager.getShipByIndex(crewman.getCurrentShipIndex());
        if (crewman == null || ship == null)
            return;
        if (ship.map == crewman.container) {
            if (ship.fires != null) {
                if (ship.fires.Count > 0) {
                    for (int i = 0; i < ship.fires.Count; i++) {
                        if (ship.fires[i].container == crewman.container) {
                            if (ship.fires[i].roomno == crewman.roomNumber()) {
                                //auto put out fires
                                if (!crewman.isSelected && crewman.itemToUse == "" && ship.fires[i].user == "") {
                                    // Before the tutorial passes level 7, the first crewman never
                                    // takes fires on its own, and the others do so at level 5 only
                                    // while combat is active.
                                    if (TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 7) {
                                        crewman.goAndRepairStation(ship.fires[i]);
                                    }
                                    else if (!TutorialManager.TutorialComplete() && crewman != getCrewmanByIndex(0)) {
                                        if (TutorialManager.TutorialLevel() != 5 || UI_Combat.Active()) {
                                            crewman.goAndRepairStation(ship.fires[i]);
                                        }
                                    }
                                }
                                //if stepping into it
                                if (ship.fires[i].boundingBox().CheckIntersect(crewman.boundingBox())) {
                                    // Damage per call: 0.016 with doubleFireDamage, 0.004 with
                                    // halfFireDamage, 0.008 otherwise. Each hit is also queued in
                                    // hpadjusts so HandlePops can show one combined red number.
                                    crewman.pingHealth();
                                    if (crewman.doubleFireDamage) {
                                        crewman.setHealth(crewman.getHealth() - 0.016f);
                                        PopMod pm = new PopMod();
                                        pm.amount = -0.016f;
                                        pm.descriptor = "hp";
                                        pm.color = HexToColor(DBred());
                                        crewman.hpadjusts.Add(pm);
                                    }
                                    else if (crewman.halfFireDamage) {
                                        crewman.setHealth(crewman.getHealth() - 0.004f);
                                        PopMod pm = new PopMod();
                                        pm.amount = -0.004f;
                                        pm.descriptor = "hp";
                                        pm.color = HexToColor(DBred());
                                        crewman.hpadjusts.Add(pm);
                                    }
                                    else {
                                        crewman.setHealth(crewman.getHealth() - 0.008f);
                                        PopMod pm = new PopMod();
                                        pm.amount = -0.008f;
                                        pm.descriptor = "hp";
                                        pm.color = HexToColor(DBred());
                                        crewman.hpadjusts.Add(pm);
                                    }
                                    // An idle, unselected crewman with no path standing in a fire
                                    // someone else is fighting is moved to a random spot on the
                                    // ship, unless TempRemoveRepairAI is in effect.
                                    if (!tempRemoveRepairAi && crewman.getPathCount() <= 0 && ship.fires[i].user != "" && !crewman.isSelected && crewman.itemToUse == "") {
                                        crewman.stopAll();
                                        crewman.clearAI();
                                        crewman.clearPath();
                                        crewman.addPathPoint(ship.getRandomSpotOnShip());
                                        crewman.needsPath = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            //AIR DAMAGE
            if (ship.leaks != null) {
                // Oxygen only changes in space and only while the ship has at least one leak.
                if (ship.leaks.Count > 0 && onPlanet == false) {
                    // In a room without a breach the crewman recovers oxygen at the room's oxygen
                    // percent divided by 100 per scaled tick, capped at 100. At 100% oxygen and
                    // modspeed 1 that is one point per second.
                    if (!ship.getSpecificRoom(crewman.roomNumber()).hasAHullLeak()) {
                        if (crewman.oxygen < 100) {
                            crewman.oxygen += (ship.getSpecificRoom(crewman.roomNumber()).getOxygenPercent() * 0.01f) * SettingsManager.modspeed * Time.deltaTime;
                            if (crewman.oxygen > 100) {
                                crewman.oxygen = 100;
                                return;
                            }
                        }
                    }
                    else {
                        // Leaks in the crewman's room pull a free crewman's desired x toward them
                        // by 0.1 per scaled tick, and an idle, unselected crewman takes on an
                        // unclaimed leak.
                        for (int i = 0; i < ship.getLeaks().Count; i++) {
                            if (ship.getLeaks()[i].roomNo == crewman.roomNumber()) {
                                if (!crewman.inUse) {
                                    if (ship.getLeaks()[i].x > crewman.x) {
                                        crewman.desiredPosition.x += 0.1f * SettingsManager.modspeed * Time.deltaTime;
                                    }
                                    else {
                                        crewman.desiredPosition.x -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
                                    }
                                    if (!crewman.isSelected && crewman.itemToUse == "" && ship.getLeaks()[i].user == "") {
                                        crewman.goAndRepairStation(ship.getLeaks()[i]);
                                    }
                                }
                            }
                        }
                        if (crewman.oxygen > 0) {
                            // Below 70% room oxygen the crewman loses (100 - percent) times 0.005
                            // oxygen per scaled tick; at 40% that is 0.3.
                            if (ship.getSpecificRoom(crewman.roomNumber()).getOxygenPercent() < 70) {
                                crewman.oxygen -= (100 - ship.getSpecificRoom(crewman.roomNumber()).getOxygenPercent()) * 0.005f * SettingsManager.modspeed * Time.deltaTime;
                            }
                        }
                        else {
                            // With oxygen gone, a crewman without noAir loses (100 - percent)
                            // times 0.0002 health per scaled tick, which is 0.012 at 40%. The loss
                            // is queued for HandlePops like fire damage.
                            if (!crewman.noAir) {
                                if (crewman.oxygen < 0) {
                                    crewman.oxygen = 0;
                                }
                                float amt = (100 - ship.getSpecificRoom(crewman.roomNumber()).getOxygenPercent()) * 0.0002f * SettingsManager.modspeed * Time.deltaTime;
                                if (Random.Range(0, 10000) == 1234) {
                                    crewman.addTrait(new Trait_TechnicallyBlind());
                                }
                                crewman.setHealth(crewman.getHealth() - amt);
                                PopMod pm = new PopMod();
                                pm.amount = -amt;
                                pm.descriptor = "hp";
                                pm.color = HexToColor(DBred());
                                crewman.hpadjusts.Add(pm);
                                crewman.pingHealth();
                            }
                        }
                    }
                }
            }
        }
        else {
            if (!onPlanet) {
                ShipMenu.manuallySortCrewToShipsBasedOnContainer();
            }
        }
    }

    /// <summary>
    /// Builds the list of selected crewmen with health above 0 from the index list. If a stored
    /// index is past the end of crew, that index is removed and null is returned instead of a list,
    /// so callers have to handle null. Returning straight after the removal avoids continuing to
    /// enumerate the list that was just changed.
    /// </summary>
    public static List<Crewmen> getSelectedCrewmen() {
        List<Crewmen> selecteds = new List<Crewmen>();
        foreach (int i in instance.selectedCrewmenIndexes) {
            if (i >= instance.crew.Count) {
                instance.selectedCrewmenIndexes.Remove(i);
                return null;
            }
            else if (instance.crew[i].getHealth() > 0)
                selecteds.Add(instance.crew[i]);
        }
        return selecteds;
    }

    /// <summary>
    /// A crewman on the planet map is resolved against the level's map, ladders and special tiles;
    /// everyone else goes through ShipManager.
    /// </summary>
    void handleCOllisions(Crewmen crewman) {
        if (onPlanet && PlanetManager.getLevel().area.map == crewman.container) {
            PlanetManager.getLevel().checkAndResolveMapCollision(crewman);
            PlanetManager.getLevel().checkPlayerAgainstLadder(crewman);
            PlanetManager.getLevel().checkPlayerAgainstSpecialTiles(crewman);
        }
        else {
            ShipManager.checkCollisionWithActor(crewman);
        }
    }

    /// <summary>
    /// Runs the elevator ride as a state machine on elevatorStatus: 0 idle, 2 fading out at the
    /// entry, 1 fading in at the exit. A station-using crewman at status 0 touching the elevator
    /// named by elevatorID keeps only its next path point, takes the partner's id and starts fading
    /// out. At alpha 0 it is placed at the partner; at alpha 1 it returns to idle and requests a
    /// new route.
    /// </summary>
    void checkForElevatorUse(Crewmen crewman) {
        ShipElevator el = null;
        if (crewman.isUsingStation && crewman.elevatorStatus == 0 && !crewman.inUse) {
            if (ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getElevators() != null) {
                foreach (ShipElevator e in ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getElevators()) {
                    if (e.id == crewman.elevatorID) {
                        if (crewman.boundingBox().Contains(e.GetPosition())) {
                            el = e;
                            break;
                        }
                    }
                }
            }
        }
        if (el != null) {
            Vector2 finish = Vector2.zero;
            // Only the first pending point is carried across the stopAll below; Vector2.zero is
            // treated as no point.
            if (crewman.getPathCount() > 0) {
                finish = crewman.getPathVectFromIndex(0);
            }
            crewman.stopAll();
            if (finish != Vector2.zero) {
                crewman.addPathPoint(finish);
            }
            crewman.elevatorID = el.goalID;
            crewman.elevatorStatus = 2;
        }
        else if (crewman.elevatorStatus != 0) {
            if (ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getElevators() != null) {
                if (crewman.elevatorStatus == 2) {
                    // At 0.05 per scaled tick, a fade from alpha 1 takes 20 ticks at modspeed 1.
                    crewman.alpha -= 0.05f * SettingsManager.modspeed * Time.deltaTime;
                    if (crewman.alpha <= 0) {
                        foreach (ShipElevator e in ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getElevators()) {
                            if (e.id == crewman.elevatorID) {
                                crewman.desiredPosition.x = e.x;
                                crewman.desiredPosition.y = e.y;
                                crewman.SetAtDesiredPosition();
                                crewman.elevatorStatus = 1;
                                crewman.elevatorID = "";
                                break;
                            }
                        }
                    }
                }
                else if (crewman.elevatorStatus == 1) {
                    crewman.alpha += 0.05f * SettingsManager.modspeed * Time.deltaTime;
                    if (crewman.alpha >= 1) {
                        crewman.elevatorStatus = 0;
                        crewman.elevatorID = "";
                        // isUsingStation stays on only for a crewman that is heading to a station
                        // and not repairing.
                        if (crewman.itemToUse == "" || crewman.isReparing) {
                            crewman.isUsingStation = false;
                        }
                        crewman.needsPath = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called when a crewman reaches an intermediate path point. If that point lies on an elevator,
    /// the ride starts straight away at status 2 toward the partner's goalID, skipping the entry
    /// test in checkForElevatorUse. Only the first matching elevator counts.
    /// </summary>
    void checkForExtraElevatorUse(Crewmen crewman, Ship ship) {
        if (ship.getElevators() != null) {
            if (ship.getElevators().Count > 0) {
                for (int i = 0; i < ship.getElevators().Count; i++) {
                    if (crewman.boundingBox().Contains(ship.getElevators()[i].GetPosition())) {
                        crewman.elevatorID = ship.getElevators()[i].goalID;
                        crewman.inUse = false;
                        crewman.RemoveGray();
                        crewman.isUsingStation = true;
                        crewman.elevatorStatus = 2;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Planet only. Makes this crewman the only selection, stores its index in currentToggle and in
    /// PlanetManager.currentSelections, and sets the level's avoidDefollow to 60. Here
    /// currentToggle holds the crewman's own index, while Tab leaves it one past the crewman it
    /// selected.
    /// </summary>
    public static void SetCurrentFollow(Crewmen crewman) {
        if (onPlanet) {
            clearSelection();
            currentToggle = instance.crew.IndexOf(crewman);
            PlanetManager.currentSelections = currentToggle;
            instance.crew[currentToggle].isSelected = true;
            instance.selectedCrewmenIndexes.Add(currentToggle);
            PlanetManager.getLevel().avoidDefollow = 60;
        }
    }

    /// <summary>
    /// Tab release cycles the selection. Up to tutorial level 3 it toggles between nothing selected
    /// and the last crewman. Later, each press selects the next crewman on the current ship from
    /// currentToggle, wrapping to 0, and moves currentToggle past it. Once currentToggle has passed
    /// the end of crew, the next press selects everyone on the ship and restarts at 0. With three
    /// crewmen on board the sequence is all, 0, 1, 2, all.
    /// </summary>
    public void handleTabToggles() {
        if (Input.GetKeyUp(KeyCode.Tab)) {
            if (TutorialManager.TutorialLevel() <= 3) {
                if (hasSelectedACrewman()) {
                    clearSelection();
                }
                else {
                    getCrewmanByIndex(getAllCrewmen().Count - 1).isSelected = true;
                    registerCrewmenSelected(getCrewmanByIndex(getAllCrewmen().Count - 1));
                }
            }
            else {
                int currentIndex = currentToggle;
                clearSelections();
                if (currentIndex < crew.Count) {
                    int startIndex = currentIndex;
                    // Steps over crewmen on other ships; coming back round to startIndex means
                    // nobody qualifies and nothing is selected.
                    while (currentToggle == currentIndex) {
                        if (crew[currentToggle].getCurrentShipIndex() != ShipManager.getCurrentIndex()) {
                            currentToggle++;
                            if (currentToggle >= crew.Count) {
                                currentToggle = 0;
                            }
                            currentIndex = currentToggle;
                            if (currentToggle == startIndex) {
                                break;
                            }
                        }
                        else {
                            crew[currentToggle].isSelected = true;
                            selectedCrewmenIndexes.Add(currentToggle);
                            if (onPlanet) {
                                PlanetManager.currentSelections = currentToggle;
                            }
                            currentToggle++;
                            break;
                        }
                    }
                }
                else {
                    // Selecting everyone is marked on the planet with currentSelections 9999.
                    if (onPlanet) {
                        PlanetManager.currentSelections = 9999;
                    }
                    clearSelections();
                    for (int i = 0; i < crew.Count; i++) {
                        if (crew[i].getCurrentShipIndex() == ShipManager.getCurrentIndex()) {
                            crew[i].isSelected = true;
                            selectedCrewmenIndexes.Add(i);
                        }
                    }
                    currentToggle = 0;
                }
            }
        }
    }

    public static float GetDamageMod() {
        return instance.damageMod;
    }

    /// <summary>
    /// Animates crewmen moving between ship and planet. In space both lists are flushed back onto
    /// ship maps at full alpha. On the planet, a disembarker fades out on the ship, reappears at
    /// the level's drop point with planet options and an emote, and fades in. A boarder fades out
    /// on the planet, drops onto a ship tile, fades in and reloads. A finished disembarker returns
    /// from the whole method, so boarders wait until the next call.
    /// </summary>
    public void HandleDisembarkingEmbarking() {
        if (disembarkers != null) {
            if (!onPlanet) {
                for (int i = 0; i < disembarkers.Count; i++) {
                    disembarkers[i].barking = false;
                    disembarkers[i].alpha = 1;
                    if (disembarkers[i].container != ShipManager.getShipByIndex(disembarkers[i].getCurrentShipIndex()).map) {
                        ShipManager.getShipByIndex(disembarkers[i].getCurrentShipIndex()).map.AddChild(disembarkers[i]);
                    }
                }
                disembarkers = null;
            }
            // Checking disembarkers for null in the loop condition ends the loop when the list was
            // just dropped above.
            for (int i = 0; disembarkers != null && i < disembarkers.Count; i++) {
                if (!disembarkers[i].barking) {
                    disembarkers[i].barking = true;
                }
                // While a disembarker is on the ship map it fades out; at alpha 0 it moves to the
                // planet, and on later calls the else branch fades it back in there.
                Crewmen bark = disembarkers[i];
                if (bark.container == ShipManager.getShipByIndex(bark.getCurrentShipIndex()).map) {
                    if (bark.alpha > 0) {
                        bark.alpha -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
                    }
                    else {
                        bark.RemoveFromContainer();
                        PlanetManager.getLevel().area.map.AddChild(bark);
                        // The drop point is raised half a tile in both y and desiredPosition so
                        // the crewman starts above the ground.
                        bark.setTotallyAtPosition(PlanetManager.getLevel().area.dropPoint);
                        bark.desiredPosition.y += Ship.tileSize / 2;
                        bark.y += Ship.tileSize / 2;
                        bark.sortZ = 5;
                        if (bark.getGun() == null) {
                            bark.swapGun(new Unarmed());
                        }
                        if (bark.offScreenEmote == null) {
                            bark.offScreenEmote = new OffscreenEmote();
                        }
                        else {
                            // An emote that already exists is detached here and added to the
                            // planet map again further down.
                            bark.offScreenEmote.RemoveFromContainer();
                        }
                        bark.stopAll();
                        bark.clearPath();
                        bark.clearAI();
                        bark.stopAll();
                        bark.clearOptions();
                        bark.needsPath = false;
                        // If the bored level is under three fifths of its maximum the crewman is
                        // made happy; either way it is refilled and the "bored" condition removed.
                        // With a maximum of 10, a level of 5 is under 6 and triggers happy().
                        if (bark.GetMaxBored() > bark.GetCurrentBoredLevel()) {
                            if ((bark.GetCurrentBoredLevel() < ((bark.GetMaxBored() / 5f) * 3f))) {
                                bark.happy();
                            }
                            bark.SetBored(bark.GetMaxBored());
                            bark.RemoveConditionByName("bored");
                        }
                        bark.setPlanetOptions();
                        PlanetManager.getLevel().area.map.AddChild(bark.offScreenEmote);
                        bark.offScreenEmote.sortZ = 50;
                    }
                }
                else {
                    bark.alpha += 0.1f * SettingsManager.modspeed * Time.deltaTime;
                    if (bark.alpha >= 1) {
                        bark.barking = false;
                        // The entry is removed and the method returns straight away, so the index
                        // shift from RemoveAt never affects the loop.
                        disembarkers.RemoveAt(i);
                        bark.setTotallyAtPosition(PlanetManager.getLevel().area.dropPoint);
                        bark.desiredPosition.y += Ship.tileSize / 2;
                        bark.y += Ship.tileSize / 2;
                        return;
                    }
                }
            }
        }
        if (barkers != null) {
            if (!onPlanet) {
                for (int i = 0; i < barkers.Count; i++) {
                    barkers[i].alpha = 1;
                    if (barkers[i].container != ShipManager.getShipByIndex(barkers[i].getCurrentShipIndex()).map) {
                        ShipManager.getShipByIndex(barkers[i].getCurrentShipIndex()).map.AddChild(barkers[i]);
                    }
                }
                barkers = null;
            }
            for (int i = 0; barkers != null && i < barkers.Count; i++) {
                Crewmen bark = barkers[i];
                if (!bark.barking) {
                    bark.barking = true;
                }
                // A boarder already on the ship map fades in. When it reaches full alpha its emote
                // is removed, its gun is refilled with a message, and it leaves the list.
                if (bark.container == ShipManager.getShipByIndex(bark.getCurrentShipIndex()).map) {
                    if (bark.alpha < 1) {
                        bark.alpha += 0.05f * SettingsManager.modspeed * Time.deltaTime;
                    }
                    else {
                        if (bark.offScreenEmote != null) {
                            bark.offScreenEmote.RemoveFromContainer();
                        }
                        bark.barking = false;
                        barkers.RemoveAt(i);
                        if (bark.getGun() != null) {
                            if (bark.getGun().currentAmmo != bark.getGun().maxAmmo) {
                                bark.getGun().currentAmmo = bark.getGun().maxAmmo;
                                CRSoundManager.playSoundEffect("weapon_reload");
                                TextFX tf = new TextFX("Reloaded", Vector2.zero, HexToColor(DBblack()));
                                bark.AddChild(tf);
                                SpecialFX.runTextEffect(tf);
                                TextAlertManager.newHUDdetailstring(bark.firstName + " " + bark.lastName + " reloaded their weapon");
                                UI_MinorUpdates.NewUpdate(bark.firstName + " " + bark.lastName + " reloaded their weapon");
                            }
                        }
                        // The crewman with id internetjanitor cannot be clicked after boarding.
                        if (bark.id == "internetjanitor") {
                            bark.canBeClicked = false;
                        }
                        return;
                    }
                }
                else {
                    // Still on the planet: fade out, then move onto the ship at the first path
                    // point, which HandleBoardingShip set to the ship tile that was clicked.
                    if (bark.alpha > 0) {
                        bark.alpha -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
                    }
                    else {
                        bark.RemoveFromContainer();
                        ShipManager.getShipByIndex(bark.getCurrentShipIndex()).map.AddChild(bark);
                        bark.setTotallyAtPosition(bark.getPathVectFromIndex(0));
                        bark.y = bark.desiredPosition.y;
                        ShipManager.getShipByIndex(bark.getCurrentShipIndex()).checkAndResolveMapCollision(bark);
                        bark.SetAtDesiredPosition();
                        bark.setTotallyAtPosition(bark.getPathVectFromIndex(0));
                        // Lowers the crewman 2 units at a time, up to 100 steps (200 units),
                        // resolving ship collisions each step until it stands on a tile.
                        for (int u = 0; u < 100; u++) {
                            if (bark.currentTile == null) {
                                bark.y = bark.desiredPosition.y;
                                bark.y -= 2.0f;
                                bark.desiredPosition.y -= 2f;
                                ShipManager.getShipByIndex(bark.getCurrentShipIndex()).checkAndResolveMapCollision(bark);
                                bark.SetAtDesiredPosition();
                            }
                            else {
                                break;
                            }
                        }
                        bark.clearPath();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Overwrites the start-up delay counter; values of 30 or more end the wait, lower values
    /// restart part of it.
    /// </summary>
    public static void SetSkip(float i) {
        instance.skipper = i;
    }

    /// <summary>
    /// Maps autoStation codes to station kinds: 1 navigation, 2 tactical, 3 scanner, 4 engineering.
    /// 0, 5 and any other value match no station.
    /// </summary>
    public bool DoesStationCorrospondWithAutoCombatAssignment(Stations station, int required) {
        if (required == 0 || required == 5)
            return false;
        if (required == 1) {
            if (station.isNavigation) {
                return true;
            }
        }
        if (required == 2) {
            if (station.isTactical)
                return true;
        }
        if (required == 3) {
            if (station.isScanner)
                return true;
        }
        if (required == 4) {
            if (station.isEngineering)
                return true;
        }
        return false;
    }

    public static void ResetClick() {

    }

    /// <summary>
    /// Per-frame driver reached through the static update. It runs the one-time combat station
    /// reassignment, zeroes damageMod and waits out the start-up delay. Then it handles Tab, grave
    /// hovers, the drag box, queued hires and ship-planet transitions, and updates each crewman in
    /// list order. Finally it finishes the drag box on release, removes the dead collected this
    /// frame and posts a single event naming everyone who died.
    /// </summary>
    public void instanceUpdate() {
        //reset crew on things that shouldnt happen from loading during combat
        if (UI_Combat.Active()) {
            // On the first frame of hostile combat, crewmen with an autoStation leave stations
            // that do not match it, and then idle ones are sent to free matching stations. The
            // passes are separate so stations freed in the first are open in the second.
            if (EnemyShipManager.isHostile) {
                if (!didCombatFlip) {
                    didCombatFlip = true;
                    foreach (Crewmen crewman in crew) {
                        if (crewman.autoStation != 0) {
                            if (crewman.inUse && crewman.itemToUse != "") {
                                Stations s = ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).GetStationById(crewman.itemToUse);
                                if (s != null) {
                                    if (!DoesStationCorrospondWithAutoCombatAssignment(s, crewman.autoStation)) {
                                        s.clearUser();
                                        crewman.clearUsing();
                                    }
                                }
                            }
                        }
                    }
                    foreach (Crewmen crewman in crew) {
                        if (crewman.autoStation != 0) {
                            if (!crewman.inUse && crewman.itemToUse == "") {
                                foreach (Stations s in ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getAllStations()) {
                                    if (!s.inUse && s.user == "") {
                                        if (DoesStationCorrospondWithAutoCombatAssignment(s, crewman.autoStation)) {
                                            crewman.GoAndUseAStation(s);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Reset before the delay check, so damageMod stays 0 while the start-up delay runs.
        damageMod = 0f;
        //lazy fix to bug where inspiration skipped
        if (skipper < skipMax) {
            skipper += SettingsManager.modspeed * Time.deltaTime;
            return;
        }
        handleTabToggles();
        if (graves != null) {
            for (int i = 0; i < graves.Count; i++) {
                // Graves are checked for hover with priority 2.
                HoverInfoManager.checkIfHovering(graves[i], 2);
            }
        }
        //select box
        List<string> deads = null;
        bool hovering = false;
        // Mouse over space, planet or combat panels blocks starting a drag box.
        if (UI_Space.HoveringUI() || UI_Planets.Hovering() || UI_Combat.Hovering()) {
            hovering = true;
        }
        // Holding the left button away from UI, item dragging and other drag boxes counts
        // selectorCounter down. When it reaches zero a DragSelectBox is created at selectSpot and
        // then follows the mouse each frame.
        if (Input.GetMouseButton(0) && !hovering && !PauseManager.softPause && !avoidDeclick && !UIBox.dragginABox && !UIItemSlot.ItemGrabbed()) {
            if (selectorCounter <= 0) {
                if (selector == null) {
                    if (ShipManager.getCurrentlyVisibleShip().container != null) {
                        selector = new DragSelectBox(selectSpot);
                    }
                }
                else {
                    if (ShipManager.getCurrentlyVisibleShip().container != null) {
                        selector.update(ShipManager.getCurrentlyVisibleShip().container.GetLocalMousePosition());
                    }
                    // A box that is active but not yet on the display is on its first active
                    // frame. The old selection is cleared and the box is added to the visible
                    // ship's container; later frames only mark the left click as used.
                    if (selector != null && selector.active && selector.container == null) {
                        clearCurrentSelection();
                        ShipManager.getCurrentlyVisibleShip().container.AddChild(selector);
                        selector.sortZ = 106;
                    }
                    else if (selector != null && selector.active && selector.container != null) {
                        MouseManager.registerLeftUsed();
                    }
                }
            }
            else {
                // The first frame of a hold is recognised by the counter still being at its reset
                // value, and that is when the anchor is recorded.
                if (selectorCounter == selectorCounterOG) {
                    if (ShipManager.getCurrentlyVisibleShip().container != null) {
                        selectSpot = ShipManager.getCurrentlyVisibleShip().container.GetLocalMousePosition();
                    }
                }
                selectorCounter -= SettingsManager.modspeed * Time.deltaTime;
            }
        }
        //count number of crewmen per ship
        foreach (Ship ship in ShipManager.getAllShips()) {
            ship.crewCount = 0;
        }
        // Queued hires join ship 0 and the crew. They get names from a race template when unnamed,
        // plus icons and a health bar. On the planet they go back to their earlier position on the
        // planet map with planet options and an emote.
        if (crewTohire != null && crewTohire.Count > 0) {
            for (int i = 0; i < crewTohire.Count; i++) {
                // The position before joining is what the planet branch below restores with
                // setTotallyAtPosition.
                Vector2 pos = crewTohire[i].GetPosition();
                crewTohire[i].alpha = 1;
                crewTohire[i].setCurrentShip(ShipManager.getShipByIndex(0), 0);
                addCrewmanToGame(crewTohire[i]);
                crewTohire[i].isSelected = false;
                if (crewTohire[i].firstName == null || crewTohire[i].firstName == "") {
                    // An unnamed hire borrows the first and last name of a freshly generated
                    // crewman of the same race; if none is generated it stays unnamed.
                    Crewmen c = CrewGenerator.generateRaceObjectFromString(crewTohire[i].race);
                    if (c != null) {
                        crewTohire[i].firstName = c.firstName;
                        crewTohire[i].lastName = c.lastName;
                    }
                }
                crewTohire[i].sortZ = 6;
                crewTohire[i].ClearIcon();
                crewTohire[i].addHealthBar();
                crewTohire[i].addIcon(false);
                crewTohire[i].halo.setBaseAlpha(1f);
                crewTohire[i].rank = 1986;
                crewTohire[i].GetIcon().isVisible = true;
                crewTohire[i].GetIcon().setBaseAlpha(1f);
                //ON PLANET
                if (onPlanet) {
                    crewTohire[i].RemoveFromContainer();
                    crewTohire[i].setTotallyAtPosition(pos);
                    PlanetManager.getLevel().area.map.AddChild(crewTohire[i]);
                    crewTohire[i].clearOptions();
                    crewTohire[i].setPlanetOptions();
                    crewTohire[i].offScreenEmote = new OffscreenEmote();
                    PlanetManager.getLevel().area.map.AddChild(crewTohire[i].offScreenEmote);
                }
                FXObject obj = new FXObject();
                obj.callLevelUpEffect();
                crewTohire[i].AddChild(obj);
                SpecialFX.runSpecialEffect(obj);
            }
            // Indexes and captain flags are recomputed once after all hires have joined, and the
            // queue is then emptied.
            updateIndexesAndCaptains();
            clearCrewTohire();
        }
        List<Crewmen> deadmen = null;
        inspires = false;
        // Ship-planet transitions run before the crew loop, so a crewman who finished boarding
        // this frame is updated on its new map.
        HandleDisembarkingEmbarking();
        //update loop all crewmen
        for (int i = 0; i < crew.Count; i++) {
            // Outside combat, whatever ship the captain is on is reordered into slot 0.
            if (i == 0 && !UI_Combat.Active()) {
                if (ShipManager.getShipByIndex(0) != ShipManager.getShipByIndex(crew[i].getCurrentShipIndex())) {
                    ShipManager.ReorderShip(ShipManager.getShipByIndex(crew[i].getCurrentShipIndex()), 0);
                }
            }
            //ignore crewmen who are still taking a conference
            if (!crew[i].barking) {
                if (crew[i].Inspires()) {
                    inspires = true;
                }
                // Holding V dims every crewman to 0.2 alpha and saves the old value in prevAlpha;
                // releasing V restores it. A prevAlpha of 0 means there is nothing to restore.
                if (Input.GetKey(KeyCode.V)) {
                    if (crew[i].alpha > 0.2f) {
                        crew[i].prevAlpha = crew[i].alpha;
                        crew[i].alpha = 0.2f;
                    }
                }
                else {
                    if (crew[i].prevAlpha != 0) {
                        crew[i].alpha = crew[i].prevAlpha;
                        crew[i].prevAlpha = 0;
                    }
                }
                if (!crew[i].isCrewman) {
                    crew[i].isCrewman = true;
                }

                //handle bugs
                if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() <= 8) {
                    if (i == 0 || i == crew.Count - 1) {
                        if (crew[i].getHealth() <= 0) {
                            crew[i].setHealth(1f);
                        }
                    }
                }
                //start updating a crewman once they are in the main ship
                if (!onPlanet || crew[i].getCurrentShipIndex() == 0) {
                    //arsonist loop
                    if (!onPlanet) {
                        // Arson chance per frame for an idle arsonist in space: 49 in 100 for the
                        // first roll times 1 in 10000 for the second, about 49 in a million,
                        // setting a fire in the crewman's room.
                        if (crew[i].Arsonist()) {
                            if (crew[i].itemToUse == "") {
                                int rand = Random.Range(0, 100);
                                if (rand > 50) {
                                    int rand2 = Random.Range(0, 10000);
                                    if (rand2 == 3) {
                                        crew[i].happy();
                                        ShipManager.getShipByIndex(crew[i].getCurrentShipIndex()).addFireToRoom(ShipManager.getShipByIndex(crew[i].getCurrentShipIndex()).getSpecificRoom(crew[i].roomNumber()));
                                    }
                                }
                            }
                        }
                    }
                    if (onPlanet) {
                        // On the planet, pauseNeeds is set, which keeps handleAI's need search
                        // from running.
                        if (!crew[i].pauseNeeds) {
                            crew[i].pauseNeeds = true;
                        }
                    }

                    // Drops this crewman's index from the list when its flag was cleared
                    // elsewhere; breaking straight after Remove avoids continuing the changed
                    // enumeration.
                    foreach (int ei in selectedCrewmenIndexes) {
                        if (!crew[i].isSelected) {
                            if (i == ei) {
                                selectedCrewmenIndexes.Remove(ei);
                                break;
                            }
                        }
                    }

                    // Crewmen for which isDead() is still false are updated, including those at
                    // zero health playing their death; the rest go to the removal branch at the
                    // bottom.
                    if (!crew[i].isDead()) {
                        // Hover info and the health ping are skipped while the mouse is over space
                        // UI. In space, only crewmen on the ship currently shown get them.
                        if (!UI_Space.HoveringUI()) {
                            //if there's planet stuff open and they're not on the ship, dont check
                            if (onPlanet) {
                                if (!UI_Planets.Hovering()) {
                                    HoverInfoManager.checkIfHovering(crew[i], crew[i].hoverPriority);
                                    if (crew[i].boundingBox().Contains(crew[i].container.GetLocalMousePosition())) {
                                        crew[i].pingHealth();
                                    }
                                }
                            }
                            else {
                                if (crew[i].getCurrentShipIndex() == ShipManager.getCurrentIndex()) {
                                    HoverInfoManager.checkIfHovering(crew[i], crew[i].hoverPriority);
                                    if (crew[i].boundingBox().Contains(crew[i].container.GetLocalMousePosition())) {
                                        crew[i].pingHealth();
                                    }
                                }
                            }
                        }
                        crew[i].update();
                        ShipManager.checkRoomNoForCrew(crew[i]);

                        //boost damagemod
                        if (crew[i].TacticalBonus() > 0) {
                            damageMod += crew[i].TacticalBonus();
                        }
                        if (crew[i].getHealth() > 0) {
                            //handle all the core logic
                            if (!PauseManager.tacticalPause) {
                                // A pending route is built only outside an elevator ride and while
                                // knockX is below runSpeed; otherwise needsPath stays set for a
                                // later frame.
                                if (crew[i].needsPath && crew[i].elevatorStatus == 0 && crew[i].knockX < crew[i].runSpeed) {
                                    crew[i].needsPath = false;
                                    generatePath(crew[i]);
                                }
                                // When the current point is reached on a ship, it is dropped. If
                                // points remain, only the final target is kept and re-planned, and
                                // an elevator ride starts if the reached point was on an elevator.
                                if (crew[i].elevatorStatus == 0 && crew[i].checckIfAtEndLocation()) {
                                    if (!onPlanet || crew[i].container == ShipManager.getShipByIndex(crew[i].getCurrentShipIndex()).map) {
                                        crew[i].removePathPointAtIndex(0);
                                        if (crew[i].getPathCount() <= 0) {
                                            crew[i].stopAll();
                                        }
                                        else {
                                            Vector2 end = crew[i].getPathVectFromIndex(crew[i].getPathCount() - 1);
                                            crew[i].clearPath();
                                            crew[i].addPathPoint(end);
                                            crew[i].needsPath = true;
                                            checkForExtraElevatorUse(crew[i], ShipManager.getShipByIndex(crew[i].getCurrentShipIndex()));
                                        }
                                    }
                                }
                            }
                            // The per-crewman steps below run in a fixed order: idle AI, enemy
                            // targeting, right-click interactables, elevators, move orders and
                            // steering, route building, planet logic, selection, then knockback,
                            // collisions, doors, damage, repairs and station use, and finally the
                            // position is applied.
                            handleAI(crew[i]);

                            if (onPlanet) {
                                PlanetEnemyManager.CheckIfTargetingEnemy(crew[i]);
                            }
                            checkForInteractableClick(crew[i]);
                            if (!PauseManager.tacticalPause) {
                                checkForElevatorUse(crew[i]);
                            }
                            checkCrewmanForMove(crew[i]);
                            if (!PauseManager.tacticalPause) {
                                handleMovementAI(crew[i]);
                                handlePlanetMechanics(crew[i]);
                            }
                            Ship ship = ShipManager.getShipByIndex(crew[i].getCurrentShipIndex());
                            if (ship != null)
                                ship.crewCount++;
                            if (!avoidDeclick) {
                                checkForCrewSelect(crew[i]);
                            }
                            if (!PauseManager.tacticalPause) {
                                crew[i].applyKnockBack();
                                // AIencounteredwall is reset before collisions, so it only
                                // reflects walls hit this frame.
                                crew[i].AIencounteredwall = false;
                                handleCOllisions(crew[i]);
                                handleDoors(crew[i]);
                                handleFiresAndLeakDamage(crew[i]);
                                handleUsingFiresAndLeaks(crew[i]);
                                handleUsingStations(crew[i]);
                                //finally, assign
                                crew[i].SetAtDesiredPosition();
                                //WALL BUG CHECK
                                if (onPlanet) {
                                    if (crew[i].container == PlanetManager.getLevel().area.map) {
                                        // On the planet map, a crewman that moved to a new tile
                                        // while hitting a wall is checked for being stuck in an
                                        // obstacle one unit right of and half a tile above its
                                        // tile. If it overlaps that spot and the tile is within 15
                                        // units of its desired x, it is put back on the previous
                                        // tile. Its orders are kept, its path is rebuilt toward
                                        // the saved final point, and wasReset marks it for the
                                        // path builder.
                                        if (crew[i].currentTile != null && crew[i].prevTile != null) {
                                            if (crew[i].currentTile != crew[i].prevTile && crew[i].AIencounteredwall) {
                                                Vector2 wallCheck = crew[i].currentTile.GetPosition();
                                                wallCheck.x += 1;
                                                wallCheck.y += Ship.tileSize / 2;
                                                if (PlanetManager.getLevel().area.map.getATileFromVector2(wallCheck, PlanetManager.getLevel().area.obstacles) != null) {
                                                    if (crew[i].boundingBox().Contains(wallCheck) && Mathf.Abs(crew[i].currentTile.x - crew[i].desiredPosition.x) < 15f) {
                                                        crew[i].setTotallyAtPosition(crew[i].prevTile.GetPosition());
                                                        // Sets y to the previous tile's y plus half its
                                                        // height, one unit and half the crewman's height, so
                                                        // with centred positions the crewman sits one unit
                                                        // above that tile.
                                                        crew[i].y = crew[i].prevTile.y + (crew[i].prevTile.height / 2) + 1 + crew[i].height / 2;
                                                        crew[i].desiredPosition.y = crew[i].y;
                                                        crew[i].currentTile = crew[i].prevTile;
                                                        //save
                                                        string itemToUse = crew[i].itemToUse;
                                                        Vector2 savePoint = Vector2.zero;
                                                        bool wasHarvesting = crew[i].goAndHarvest;
                                                        bool prevWasharvest = crew[i].previousWasHarvest;
                                                        bool guard = crew[i].guard;
                                                        crew[i].wasReset = true;
                                                        bool prevGuard = crew[i].previousWasGuard;
                                                        bool use = crew[i].inUse;
                                                        bool attack = crew[i].isAttacking;
                                                        if (crew[i].getPath().Count > 0) {
                                                            savePoint = crew[i].getPathVectFromIndex(crew[i].getPathCount() - 1);
                                                        }
                                                        // The saved target is raised half a tile before it
                                                        // is queued again.
                                                        savePoint.y += ShipMap.tileSize / 2;
                                                        crew[i].stopAll();
                                                        crew[i].clearUsing();
                                                        crew[i].TotalClearPath();
                                                        crew[i].clearTempSprites();
                                                        if (crew[i].pathsprite != null) {
                                                            crew[i].pathsprite.RemoveFromContainer();
                                                            crew[i].pathsprite = null;
                                                        }
                                                        crew[i].itemToUse = itemToUse;
                                                        if (savePoint != Vector2.zero) {
                                                            crew[i].addPathPoint(savePoint);
                                                            crew[i].needsPath = true;
                                                        }
                                                        crew[i].goAndHarvest = wasHarvesting;
                                                        crew[i].previousWasHarvest = prevWasharvest;
                                                        crew[i].guard = guard;
                                                        crew[i].previousWasGuard = prevGuard;
                                                        crew[i].inUse = use;
                                                        crew[i].isAttacking = attack;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // A crewman on its ship's map that stands on no tile is moved to a
                                // random spot on the ship.
                                if (crew[i].currentTile == null) {
                                    if (crew[i].container == ship.map) {
                                        if (ship != null) {
                                            Vector2 reset = ship.getRandomSpotOnShip();
                                            crew[i].setTotallyAtPosition(reset);
                                        }
                                    }
                                }
                                //DEBOARDED
                                if (crew[i].boarded > 0) {
                                    crew[i].stopAll();
                                    crew[i].clearPath();
                                    crew[i].boarded -= 0.2f * SettingsManager.modspeed * Time.deltaTime;
                                }

                                if (onPlanet) {
                                    // Falling below y -100 on the planet map kills the crewman. On
                                    // the level whose saveString is "gadaad", a drowning message
                                    // is also shown.
                                    if (crew[i].y < -100 && crew[i].container == PlanetManager.getLevel().area.map) {
                                        crew[i].setHealth(0);
                                        if (PlanetManager.getLevel().area.saveString == "gadaad") {
                                            TextAlertManager.newSingleStringAlert(crew[i].firstName + " " + crew[i].lastName + " has drowned");
                                            UI_MinorUpdates.NewUpdate(crew[i].firstName + " " + crew[i].lastName + " has drowned");
                                        }
                                    }
                                }
                                //pop up the values of health
                                HandlePops(crew[i]);
                                //check if deselected still exists
                                if (crew[i].isSelected) {
                                    if (selectedCrewmenIndexes.Count <= 0) {
                                        crew[i].isSelected = false;
                                    }
                                }
                            }
                        }
                        else {
                            // A crewman at zero health rolls once for survival unless it quit. A
                            // roll of 0 to 99 below chanceToSurvive() restores it through
                            // setOriginalHealth(1); with a chance of 25, rolls 0 to 24 save it. If
                            // it did not survive, later frames play a death-gasp effect once.
                            if (crew[i].itemToUse != "quit" && !crew[i].rolledForLife) {
                                crew[i].rolledForLife = true;
                                int rand = Random.Range(0, 100);
                                if (rand < crew[i].chanceToSurvive()) {
                                    crew[i].setOriginalHealth(1f);
                                    if (!onPlanet) {
                                        TextAlertManager.newSingleStringAlert(crew[i].firstName + " " + crew[i].lastName + " miraculously lived");
                                        UI_MinorUpdates.NewUpdate(crew[i].firstName + " " + crew[i].lastName + " miraculously lived");
                                    }
                                    else {
                                        TextAlertManager.newHUDdetailstring(crew[i].firstName + " " + crew[i].lastName + " miraculously lived");
                                        UI_MinorUpdates.NewUpdate(crew[i].firstName + " " + crew[i].lastName + " miraculously lived");
                                    }
                                }
                            }
                            else {
                                if (!crew[i].deathGasp) {
                                    crew[i].deathGasp = true;
                                    FXObject obj = new FXObject();
                                    obj.callDeathGasp();
                                    obj.y = -(crew[i].height / 2) + obj.getHeight() / 2;
                                    crew[i].AddChild(obj);
                                    SpecialFX.runSpecialEffect(obj);
                                }
                            }
                            // Dying crewmen still collide, update their emote and animate, unless
                            // the game is tactically paused.
                            if (!PauseManager.tacticalPause) {
                                if (crew[i].offScreenEmote != null) {
                                    if (onPlanet) {
                                        if (crew[i].container == PlanetManager.getLevel().area.map) {
                                            crew[i].offScreenEmote.showDead();
                                        }
                                    }
                                    handleCOllisions(crew[i]);
                                    if (crew[i].offScreenEmote != null) {
                                        if (onPlanet) {
                                            crew[i].offScreenEmote.update(PlanetManager.getLevel().prevCameraPos, crew[i].GetPosition());
                                        }
                                    }
                                    crew[i].SetAtDesiredPosition();
                                    crew[i].animate();
                                }
                            }
                            // The death animation starts while isDead() is false; once it reports
                            // true, the next frame moves the crewman to the removal branch.
                            if (crew[i].getHealth() <= 0) {
                                if (!crew[i].isDead()) {
                                    crew[i].isFighting = false;
                                    if (!crew[i].isSingleSprite) {
                                        if (crew[i].head.y != 0) {
                                            crew[i].resetYAnimValues();
                                        }
                                    }
                                    crew[i].deadanim();
                                }
                            }
                        }
                    }
                    else {
                        // Dead crewmen are collected here and removed after the loop, so positions
                        // stay valid while the list is walked.
                        if (deadmen == null) {
                            deadmen = new List<Crewmen>();
                        }
                        // A station the dead crewman was using is freed.
                        if (crew[i].itemToUse != "") {
                            Stations s = ShipManager.getShipByIndex(crew[i].getCurrentShipIndex()).GetStationById(crew[i].itemToUse);
                            if (s != null) {
                                s.clearUser();
                            }
                        }
                        deadmen.Add(crew[i]);
                        crew[i].target = null;
                        // itemToUse "quit" marks crewmen that left rather than died: they get no
                        // death notice and no grave.
                        if (crew[i].itemToUse != "quit") {
                            // Deaths during combat are removed without being named in the event.
                            if (!UI_Combat.Active()) {
                                if (deads == null) {
                                    deads = new List<string>();
                                }
                                deads.Add(crew[i].firstName + " " + crew[i].lastName);
                            }
                        }
                        if (onPlanet) {
                            if (crew[i].shield != null) {
                                crew[i].shield.Clear();
                            }
                            // The dead crewman's id is recorded with the planet manager.
                            PlanetManager.getInstance().deadIds.Add(crew[i].id);
                            if (crew[i].itemToUse != "quit") {
                                //make grave
                                Grave grave = new Grave();
                                grave.setSprite(crew[i].graveString);
                                Vector2 r = PlanetManager.getLevel().area.map.getClosestGroundTileToClick(crew[i].GetPosition(), PlanetManager.getLevel().area.obstacles);
                                grave.SetPosition(r);
                                grave.y += grave.height;
                                PlanetManager.getLevel().area.SnapFContainerToTile(grave);
                                PlanetManager.getLevel().area.map.AddChild(grave);
                                grave.sortZ = 2;
                                grave.hoverInfo = crew[i].firstName;
                                if (crew[i].lastName != null && crew[i].lastName != " " && crew[i].lastName != "") {
                                    grave.hoverInfo += " " + crew[i].lastName;
                                }
                                if (graves == null) {
                                    graves = new List<Grave>();
                                }
                                graves.Add(grave);
                                //explode if the remains are sus
                                if (crew[i].container != null) {
                                    // A crewman whose remains explode hits every crewman in the
                                    // same container within two tiles for 3 damage, with knockback
                                    // 5 away from the dead crewman's x at half a tile below the
                                    // victim.
                                    if (crew[i].Explodes()) {
                                        FXObject o = new FXObject();
                                        o.callHugeExplode();
                                        o.SetPosition(crew[i].GetPosition());
                                        crew[i].container.AddChild(o);
                                        SpecialFX.runSpecialEffect(o);
                                        CRSoundManager.playSoundEffect("explode");
                                        foreach (Crewmen c in crew) {
                                            if (c.container == crew[i].container) {
                                                if (Vector2.Distance(crew[i].GetPosition(), c.GetPosition()) < Ship.tileSize * 2) {
                                                    c.gotHit(3, new Vector2(crew[i].x, c.y - Ship.tileSize / 2));
                                                    c.addKnockBack(new Vector2(crew[i].x, c.y - Ship.tileSize / 2), 5f);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else {
                            // In space, the crewman's pet is removed and its shield cleared;
                            // explosions in space are handled in the removal pass below.
                            if (crew[i].pet != null) {
                                crew[i].pet.RemoveAllChildren();
                                crew[i].pet.RemoveFromContainer();
                            }
                            if (crew[i].shield != null) {
                                crew[i].shield.Clear();
                            }
                        }
                    }
                    // Reset at the end of each crewman's pass so the next frame can accept a new
                    // move order.
                    crew[i].hasMoveCommand = false;
                }
            }
        }
        // On release the drag box is finished. During combat in space a box that reached the
        // display is first offered to UI_Combat for ship selection.
        if (Input.GetMouseButtonUp(0)) {
            if (selector != null) {
                if (!onPlanet) {
                    if (UI_Combat.Active()) {
                        if (selector.container != null) {
                            UI_Combat.CheckForShipSelectsion(selector);
                        }
                    }
                }
                selector.clear();
                selector = null;
            }
            // The hold delay restarts on every release, whether or not a box was made.
            selectorCounter = selectorCounterOG;
        }
        avoidDeclick = false;
        // Each dead crewman loses its path, selection entry, emote and bullets, and leaves the
        // list. In space, exploding remains hit nearby crewmen before the body is detached.
        if (deadmen != null) {
            if (deadmen.Count > 0) {
                CrewDisplayManager.Reset = true;
                foreach (Crewmen d in deadmen) {
                    d.TotalClearPath();
                    if (d.isSelected) {
                        // IndexOf runs while the crewman is still in crew, and the matching index
                        // value is removed from the selection list.
                        selectedCrewmenIndexes.Remove(crew.IndexOf(d));
                    }
                    if (d.offScreenEmote != null) {
                        d.offScreenEmote.RemoveAllChildren();
                        d.RemoveFromContainer();
                    }
                    d.clearBullets();
                    crew.Remove(d);
                    if (!onPlanet) {
                        if (d.Explodes()) {
                            if (d.itemToUse != "quit") {
                                if (d.container != null) {
                                    FXObject o = new FXObject();
                                    o.callHugeExplode();
                                    o.SetPosition(d.GetPosition());
                                    d.container.AddChild(o);
                                    SpecialFX.runSpecialEffect(o);
                                    CRSoundManager.playSoundEffect("explode");
                                    foreach (Crewmen c in crew) {
                                        if (c.container == d.container) {
                                            if (Vector2.Distance(d.GetPosition(), c.GetPosition()) < Ship.tileSize * 2) {
                                                c.gotHit(3, new Vector2(d.x, c.y - Ship.tileSize / 2));
                                                c.addKnockBack(new Vector2(d.x, c.y - Ship.tileSize / 2), 5f);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    d.RemoveAllChildren();
                    d.RemoveFromContainer();
                }
                deadmen.Clear();
                sortAllCrewmenIcons();
            }
        }
        if (deads != null) {
            // Joins the names with commas and puts "and " before the last of several, then "has"
            // or "have". Two names give "A, and B have died. Honor to the fallen."
            string names = "";
            for (int i = 0; i < deads.Count; i++) {
                if (deads.Count > 1 && i == deads.Count - 1) {
                    names += "and ";
                }
                names += deads[i];
                //add comma
                if (i < deads.Count - 1) {
                    names += ", ";
                }
            }
            if (deads.Count == 1) {
                names += " has";
            }
            else {
                names += " have";
            }
            names += " died. Honor to the fallen.";
            // The death event appears only after the tutorial passes level 8. In space it is
            // skipped when SpaceManager.dead is set.
            if (TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 8) {
                CRevent event_8 = new CRevent();
                event_8.isTextEvent = true;
                event_8.eventTitle = "Dead Crew";
                event_8.numberOfOptions = 1;
                event_8.eventText = names + " (Click anywhere to continue)";
                event_8.option1 = "Understood.";
                event_8.isLeave = true;
                event_8.DeadSound();
                event_8.leaveOPtion = 1;
                event_8.eventAnimation = "dead";
                if (onPlanet) {
                    EventsManager.setEvent(event_8);
                    UI_Events f = new UI_Events(event_8);
                    Futile.stage.AddChild(f);
                    f.sortZ = 105;
                }
                else {
                    if (!SpaceManager.dead) {
                        UI_Events f = new UI_Events(event_8);
                        Futile.stage.AddChild(f);
                        f.sortZ = 105;
                    }
                }
            }
            // Each remaining crewman reacts. Those who don't like death become sad, with a 1 in
            // 1000 chance of gaining Likes_Death. Those who do become happy and are healed to
            // their original health with a heal effect.
            foreach (Crewmen c in getAllCrewmen()) {
                if (!c.likesDeath()) {
                    c.sad();
                    if (Random.Range(0, 1000) == 500) {
                        c.addTrait(new Likes_Death());
                    }
                }
                else {
                    c.happy();
                    c.setHealth(c.GetHpOriginal());
                    FXObject fxo = new FXObject();
                    fxo.callHealEffect();
                    c.AddChild(fxo);
                    SpecialFX.runSpecialEffect(fxo);
                }
            }
        }
        searchedNeeds = false;
    }

    /// <summary>
    /// Direct list edit: no icons, indexes, captain flags or selection are updated here.
    /// </summary>
    public static void AddCrewmenToList(Crewmen c) {
        instance.crew.Add(c);
    }

    /// <summary>
    /// Direct list edit: selection indexes, indexes and icons are not adjusted.
    /// </summary>
    public static void RemoveCrewman(Crewmen C) {
        instance.crew.Remove(C);
    }

    /// <summary>
    /// Empties crew only; the crewmen stay on the display and the selection list keeps its indexes.
    /// </summary>
    public static void ClearList() {
        instance.crew.Clear();
    }

    /// <summary>
    /// Works on the fires, then the hull leaks, of the crewman's ship. A crewman using one that it
    /// holds repairs it and lets go when it is done. A holder whose itemToUse points elsewhere is
    /// released. A crewman heading for one with isUsingStation starts using it when its bounds
    /// contain the object's position.
    /// </summary>
    void handleUsingFiresAndLeaks(Crewmen crewman) {
        Ship ship = ShipManager.getShipByIndex(crewman.getCurrentShipIndex());
        //fires
        if (ship.fires != null && ship.fires.Count > 0) {
            for (int i = 0; i < ship.fires.Count; i++) {
                if (crewman.inUse && crewman.itemToUse != null) {
                    if (crewman.itemToUse == ship.fires[i].id) {
                        if (ship.fires[i].user == crewman.id) {
                            if (ship.fires[i].isBeingRepaired) {
                                float boost = (ship.engAMT);
                                // Fire repair per call is the ship's engAMT + 0.25 + 0.075 per
                                // repair level + repair mod + fire mod. With engAMT 0, level 2 and
                                // no mods that is 0.4.
                                ship.fires[i].repair(boost + 0.25f + (crewman.getRepairLevel() * 0.075f) + crewman.getRepairMod() + crewman.FireRepMod());
                            }
                            checkIfDoneWithRepairable(crewman, ship.fires[i]);
                            if (ship.fires[i].done) {
                                crewman.clearUsing();
                            }
                            if (crewman.itemToUse != ship.fires[i].id) {
                                int rand = Random.Range(0, 1000);
                                if (rand == 1986) {
                                    crewman.addTrait(new Trait_firefighter());
                                }
                                else if (rand == 666) {
                                    crewman.addTrait(new Trait_Arsonist());
                                }
                            }
                        }
                    }
                }
                // A fire still held by this crewman while its itemToUse points elsewhere is
                // released so others can take it.
                if (crewman.itemToUse != ship.fires[i].id) {
                    if (ship.fires[i].user == crewman.id) {
                        ship.fires[i].clearUser();
                    }
                }
                if (crewman.itemToUse == ship.fires[i].id) {
                    if (crewman.isUsingStation) {
                        if (!crewman.inUse && !ship.fires[i].inUse) {
                            // Work starts only when the crewman's bounds contain the fire's
                            // position; its x is locked to the fire and the repair sound plays.
                            if (crewman.boundingBox().Contains(ship.fires[i].GetPosition())) {
                                crewman.stopAll();
                                crewman.desiredPosition.x = ship.fires[i].x;
                                ship.fires[i].inUse = true;
                                crewman.inUse = true;
                                ship.fires[i].user = crewman.id;
                                CRSoundManager.playSoundEffect("repair");
                                ship.fires[i].isBeingRepaired = true;
                            }
                        }
                    }
                }
            }
        }
        //hull breaches
        if (ship.leaks != null && ship.leaks.Count > 0) {
            for (int i = 0; i < ship.leaks.Count; i++) {
                if (crewman.inUse && crewman.itemToUse != null) {
                    if (crewman.itemToUse == ship.leaks[i].id) {
                        if (ship.leaks[i].user == crewman.id) {
                            if (ship.leaks[i].isBeingRepaired) {
                                float boost = (ship.engAMT);
                                // Leak repair per call is engAMT + 0.125 + 0.05 per repair level +
                                // repair mod, so 0.225 at level 2 with no boost or mods.
                                ship.leaks[i].repair(boost + 0.125f + (crewman.getRepairLevel() * 0.05f) + crewman.getRepairMod());
                            }
                            checkIfDoneWithRepairable(crewman, ship.leaks[i]);
                            if (ship.leaks[i].done) {
                                crewman.clearUsing();
                            }
                            // At tutorial level 8, finishing the leak clears the tutorial arrows.
                            if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 8) {
                                if (crewman.itemToUse != ship.leaks[i].id) {
                                    TutorialManager.ClearArrows();
                                }
                            }
                        }
                    }
                }
                if (crewman.itemToUse != ship.leaks[i].id) {
                    if (ship.leaks[i].user == crewman.id) {
                        ship.leaks[i].clearUser();
                    }
                }
                if (crewman.itemToUse == ship.leaks[i].id) {
                    if (crewman.isUsingStation) {
                        if (!crewman.inUse && !ship.leaks[i].inUse) {
                            if (crewman.boundingBox().Contains(ship.leaks[i].GetPosition())) {
                                crewman.stopAll();
                                crewman.desiredPosition.x = ship.leaks[i].x;
                                ship.leaks[i].inUse = true;
                                crewman.inUse = true;
                                ship.leaks[i].user = crewman.id;
                                // itemToUse is set again to the leak's id when work starts.
                                crewman.itemToUse = ship.leaks[i].id;
                                CRSoundManager.playSoundEffect("repair");
                                ship.leaks[i].isBeingRepaired = true;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Boarding and disembark cursors for a selected crewman. On the planet map, overlapping the
    /// landed ship's adjusted bounds and hovering a ship background tile with no planet obstacle or
    /// background tile there shows the board cursor. A right-button release then queues the crewman
    /// in barkers with its orders cleared and that tile as its only point. Off the planet map, the
    /// disembark cursor shows when landed, not taking off and the mouse is off the ship's tiles.
    /// </summary>
    void HandleBoardingShip(Crewmen cc) {
        if (cc.isSelected) {
            Ship s = PlanetManager.getship();
            if (cc.container == PlanetManager.getLevel().area.map) {
                if (s.ADJboundingBox().CheckIntersect(cc.boundingBox())) {
                    for (int i = 0; i < s.background.tiles.Count; i++) {
                        if (s.background.tiles[i].boundingBox().Contains(s.background.tiles[i].container.GetLocalMousePosition())) {
                            // The mouse position is taken in the ship map and converted into the
                            // planet map so the planet's layers can be tested at the same spot.
                            Vector2 loc = PlanetManager.getLevel().area.map.OtherToLocal(s.map, s.map.GetLocalMousePosition());
                            if (PlanetManager.getLevel().area.map.getATileFromVector2(loc, PlanetManager.getLevel().area.obstacles) != null) {
                                return;
                            }
                            if (PlanetManager.getLevel().area.map.getATileFromVector2(loc, PlanetManager.getLevel().area.background) != null) {
                                return;
                            }
                            float yDiff = Mathf.Abs(loc.y - cc.y);
                            float xDiff = Mathf.Abs(loc.x - cc.x);
                            if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() <= 2) {
                                StatsAndModiferManager.getPlanetZoneLevel("Sakari");
                            }
                            MouseManager.boardCursor();
                            // The right click is marked used so the same release does not also
                            // become a move or station order.
                            if (Input.GetMouseButtonUp(1)) {
                                MouseManager.registerRightUsed();
                                if (barkers == null) {
                                    barkers = new List<Crewmen>();
                                }
                                barkers.Add(cc);
                                cc.stopAll();
                                cc.TotalClearPath();
                                cc.clearAI();
                                cc.clearUsing();
                                cc.clearPath();
                                cc.clearOptions();
                                cc.moveForward = false;
                                cc.moveBackward = false;
                                cc.GetSelector().ShowSelector();
                                cc.clearTempSprites();
                                // HandleDisembarkingEmbarking later places the crewman on the ship
                                // at this point.
                                cc.addPathPoint(s.background.tiles[i].GetPosition());
                            }
                            return;
                        }
                    }
                }
            }
            else {
                bool onBoard = true;
                // The disembark cursor is withheld while the ship is taking off or not yet landed.
                if (PlanetManager.getInstance().takeOff || !PlanetManager.getInstance().landed) {
                    onBoard = false;
                }
                for (int i = 0; i < s.background.tiles.Count; i++) {
                    if (s.background.tiles[i].boundingBox().Contains(s.background.tiles[i].container.GetLocalMousePosition())) {
                        onBoard = false;
                        i = 100000;
                        break;
                    }
                }
                if (onBoard) {
                    MouseManager.disembarkCursor();
                }
            }
        }
    }

    /// <summary>
    /// Planet harvesting for one crewman, run from handlePlanetMechanics. A crewman holding
    /// maxItems or more and not already headed to the ship is sent to the centre of its ship's
    /// adjusted bounds with itemToUse "ship". A pathless crewman whose search cooldown has run out
    /// picks the closest free reachable resource. A crewman pulled off harvesting resumes it, going
    /// to the ship first if it carries anything.
    /// </summary>
    void HandleGatherAI(Crewmen player) {
        if (player.needsPath) {
            return;
        }
        //THIS ONE CATCHES IF YOU ARE FULL AND STANDING IN THE MIDDLE OF NOWHERE TO MOVE TO THE SHIP),
        if (player.goAndHarvest && player.items != null && player.items.Count >= player.maxItems && player.getPathCount() >= 0 && player.itemToUse != "ship" && !AStar.isPlayerInList(player)) {
            player.clearPath();
            player.stopAll();
            player.clearUsing();
            player.itemToUse = "ship";
            player.addPathPoint(ShipManager.getShipByIndex(player.getCurrentShipIndex()).ADJboundingBox().center);
            player.previousWasHarvest = true;
            player.goAndHarvest = true;
            player.needsPath = true;
            Debug.Log("HARVEST 6");
        }
        //This one checks if you are filling the invetory and not moving 
        else if (player.previousWasHarvest && player.items != null && player.items.Count >= player.maxItems && player.getPathCount() >= 0 && player.itemToUse != "ship") {
            if (player.getPath() == null || player.getPath().Count <= 0) {
                player.clearPath();
                player.stopAll();
                player.clearUsing();
                player.itemToUse = "ship";
                player.previousWasHarvest = true;
                player.goAndHarvest = true;
                player.addPathPoint(ShipManager.getShipByIndex(player.getCurrentShipIndex()).ADJboundingBox().center);
                Debug.Log("HARVEST 5");
                player.needsPath = true;

            }
        }
        else if (player.goAndHarvest && player.items != null && player.items.Count >= player.maxItems && player.itemToUse != "ship")
        {
            if (player.getPath() == null || player.getPath().Count <= 0)
            {
                player.clearPath();
                player.stopAll();
                player.clearUsing();
                player.itemToUse = "ship";
                player.addPathPoint(ShipManager.getShipByIndex(player.getCurrentShipIndex()).ADJboundingBox().center);
                player.needsPath = true;
                player.previousWasHarvest = true;
                player.goAndHarvest = true;
                Debug.Log("HARVEST 4");
            }
        }
        // Nothing more happens while a route is pending or the crewman still has points to walk.
        if (player.needsPath || player.getPathCount() > 0)
        {
            return;
        }
        // The search cooldown counts down by 0.1 per scaled tick and is set back to 1.0 each time
        // a search runs.
        if (player.needsSearch > 0)
        {
            player.needsSearch -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
        }
        if (player.needsSearch <= 0 && !player.isUsingStation && player.goAndHarvest && !player.isMoving && player.itemToUse == "" && !player.isAttacking && !player.inUse && player.itemToUse != "ship" && !AStar.isPlayerInList(player)) {
            player.needsSearch = 1.0f;
            if (player.items != null && player.items.Count >= player.maxItems && player.getPathCount() <= 0) {
                //might have just reloaded in combat, safety check
                if (!AStar.isPlayerInList(player)) {
                    player.clearPath();
                    player.itemToUse = "ship";
                    player.clearTempSprites();
                    player.addPathPoint(ShipManager.getShipByIndex(player.getCurrentShipIndex()).ADJboundingBox().center);
                    player.needsPath = true;
                    Debug.Log("HARVEST 3");
                }
            }
            else if (player.itemToUse != "ship") {
                bool anyresources = true;
                // With no resources left, harvesting ends: the crewman heads to the ship and says
                // "No more resources".
                if (PlanetManager.getLevel().getAllResources().Count <= 0) {
                    anyresources = false;
                    player.clearAI();
                    player.previousWasHarvest = false;
                    player.itemToUse = "ship";
                    player.addPathPoint(ShipManager.getShipByIndex(player.getCurrentShipIndex()).ADJboundingBox().center);
                    player.needsPath = true;
                    player.newMessage("No more resources");
                    Debug.Log("HARVEST 2");
                }
                if (anyresources) {
                    float dist = 1000000000000000f;
                    int index = 999;
                    for (int i = 0; i < PlanetManager.getLevel().getAllResources().Count; i++) {
                        // Only nodes with unreachable above 0 are candidates. A node more than 4
                        // tiles away by getTileDistanceForVector2, or with an obstacle half a tile
                        // above it, loses one unreachable point instead of being chosen.
                        if (PlanetManager.getLevel().getAllResources()[i].unreachable > 0) {
                            if (PlanetManager.getLevel().area.map.getTileDistanceForVector2(PlanetManager.getLevel().getAllResources()[i].GetPosition(), PlanetManager.getLevel().area.obstacles, PlanetManager.getLevel().area.getLadders(), PlanetManager.getLevel().area.getSpecialTiles()) > 4) {
                                PlanetManager.getLevel().getAllResources()[i].unreachable -= 1;
                            }
                            else {
                                bool ok = false;
                                if (!PlanetManager.getLevel().getAllResources()[i].inUse) {
                                    // Nodes already named as itemToUse by any crewman are skipped,
                                    // so harvesters spread across different nodes.
                                    foreach (Crewmen c in getAllCrewmen()) {
                                        //get resource based on it being the one you're heading for
                                        if (c.itemToUse == PlanetManager.getLevel().getAllResources()[i].id) {
                                            ok = true;
                                            break;
                                        }
                                    }
                                    if (!ok) {
                                        float dd = Vector2.Distance(player.GetPosition(), PlanetManager.getLevel().getAllResources()[i].GetPosition());
                                        Vector2 pp = PlanetManager.getLevel().getAllResources()[i].GetPosition();
                                        pp.y += Ship.tileSize / 2;
                                        if (PlanetManager.getLevel().area.map.getATileFromVector2(pp, PlanetManager.getLevel().area.obstacles) != null) {
                                            dd = 10000000000;
                                            PlanetManager.getLevel().getAllResources()[i].unreachable -= 1;
                                        }
                                        else {
                                            // A non-zero DistanceValue stored on the node replaces
                                            // the straight-line distance in the comparison.
                                            if (PlanetManager.getLevel().getAllResources()[i].DistanceValue != 0) {
                                                Debug.Log(dd + " , " + PlanetManager.getLevel().getAllResources()[i].DistanceValue);
                                                dd = PlanetManager.getLevel().getAllResources()[i].DistanceValue;
                                            }
                                            if (dd < dist) {
                                                dist = dd;
                                                index = i;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // 999 means no candidate was found; otherwise the crewman is sent to use the
                    // chosen node.
                    if (index != 999) {
                        player.goAndUseResourceNode(PlanetManager.getLevel().getAllResources()[index]);
                        return;
                    }
                }
            }
        }
        //resume harvesting when the crewman was pulled away from it
        if (!player.isUsingStation && !player.goAndHarvest && player.previousWasHarvest && !player.isFighting && player.itemToUse != "ship" && PlanetEnemyManager.getEnemyById(player.itemToUse) == null) {
            player.clearPath();
            if (player.items != null && player.items.Count > 0) {
                player.itemToUse = "ship";
                player.clearTempSprites();
                player.addPathPoint(ShipManager.getShipByIndex(player.getCurrentShipIndex()).ADJboundingBox().center);
                player.needsPath = true;
                player.previousWasHarvest = true;
                player.goAndHarvest = true;
            }
            Debug.Log("HARVEST 1");
            player.goAndHarvest = true;
        }
    }

    //PLANET SPECIFIC LOGIC
    public static bool HasWallBetweenPoints(Vector2 a, Vector2 b) {
        if (onPlanet) {
            if (PlanetManager.getLevel().area.map.hasWallBetweenPoints(new Vector2(a.x, a.y), new Vector2(b.x, b.y), PlanetManager.getLevel().area.obstacles)) {
                return true;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// Per-frame planet logic for one crewman. Ship-0 crewmen get boarding checks while landed. On
    /// the planet map it keeps an emote, refreshes the target every searchOG, and runs hazards,
    /// harvest and guard AI, bullets and the gun. It also approaches or shoots an attack target,
    /// refills ammo on a "reload" trip and unloads a carried item into the planet inventory inside
    /// the ship. Off the planet map it only clears a leftover path sprite.
    /// </summary>
    void handlePlanetMechanics(Crewmen player) {
        //planet crew logic
        if (onPlanet && PlanetManager.getInstance().landed && player.getCurrentShipIndex() == 0) {
            HandleBoardingShip(player);
        }
        if (onPlanet) {
            if (PlanetManager.getLevel().area.map == player.container) {
                if (player.offScreenEmote == null) {
                    player.offScreenEmote = new OffscreenEmote();
                    PlanetManager.getLevel().area.map.AddChild(player.offScreenEmote);
                }
                //do player harvest AI
                player.search -= SettingsManager.modspeed * Time.deltaTime;
                if (player.search <= 0) {
                    player.search = player.searchOG;
                    player.target = null;
                }
                CRactor targ = null;
                if (player.target != null) {
                    targ = player.target;
                }
                if (targ == null) {
                    if (player.itemToUse != "" && player.isAttacking) {
                        targ = PlanetEnemyManager.getEnemyById(player.itemToUse);
                    }
                }
                // A dead target ends the task.
                if (targ != null) {
                    if (targ.getHealth() <= 0) {
                        targ = null;
                        player.clearUsing();
                    }
                }
                if (player.isAttacking && player.getGun() == null) {
                    player.swapGun(new Unarmed());
                }
                if (player.offScreenEmote != null) {
                    player.offScreenEmote.update(new Vector2(-PlanetManager.getLevel().area.map.x, -PlanetManager.getLevel().area.map.y), player.GetPosition());
                    // The low-health emote shows below a tenth of the original health.
                    if (player.getHealth() < (player.GetHpOriginal() / 10)) {
                        player.offScreenEmote.showLowHealth();
                    }
                }
                if (player.isAttacking) {
                    if (player.itemToUse != "") {
                        if (player.getGun() != null) {
                            if (!player.getGun().requiresPunchAnimation) {
                                player.getGun().isVisible = true;
                            }
                        }
                    }
                }
                if (!PauseManager.tacticalPause) {
                    PlanetManager.getLevel().CheckPlayerAgainstHazards(player);
                    if (player.goAndHarvest && !player.guard && player.previousWasGuard) {
                        player.previousWasGuard = false;
                    }
                    HandleGatherAI(player);
                    if (player.guard) {
                        PlanetEnemyManager.checkCrewmaGuardAIagainstEnemies(player);
                    }
                    // A crewman that was guarding, lost the guard flag and is not attacking is
                    // cleared and put back on guard duty.
                    if (!player.guard && player.previousWasGuard && !player.isAttacking) {
                        player.clearAI();
                        player.clearPath();
                        player.clearTempSprites();
                        player.clearUsing();
                        player.guard = true;
                    }
                    PlanetEnemyManager.checkPlayersBulletsAgainstEnemies(player);
                    //regardless of trigger, just go until you stop with the "no available character bug"
                    player.updateGun(PlanetManager.getLevel().area.map, PlanetManager.getLevel().area.obstacles);
                    if (player.isAttacking) {
                        if (targ != null) {
                            player.target = targ;
                            // When within two tiles of the target vertically, on the ground and
                            // not blocked by a wall this frame, a crewman closer than its own
                            // width is moved to one unit past a width away on its current side. If
                            // that spot has an obstacle 1 unit right and 15 units up, the old
                            // desired position is kept.
                            if (!player.AIencounteredwall && Mathf.Abs(player.y - targ.y) < (ShipMap.tileSize * 2) && player.onGround) {
                                Vector2 savedestination = player.desiredPosition;
                                if (Mathf.Abs(player.x - targ.x) < player.width) {
                                    if (player.x > targ.x) {
                                        player.desiredPosition.x = targ.x + player.width + 1f;
                                    }
                                    else {
                                        player.desiredPosition.x = targ.x - player.width - 1f;
                                    }
                                }
                                if (PlanetManager.getLevel().area.map.getATileFromVector2(new Vector2(player.desiredPosition.x + 1, player.desiredPosition.y + 15), PlanetManager.getLevel().area.obstacles) != null) {
                                    player.desiredPosition = savedestination;
                                }
                            }
                            // Only selected crewmen mark their target with a halo, and only when
                            // the target is on the ground.
                            if (player.isSelected) {
                                if (targ.onGround) {
                                    targ.halo.showTarget = true;
                                    targ.halo.CountOnMe();
                                }
                            }
                            //add attacking emote
                            if (player.offScreenEmote == null) {
                                player.offScreenEmote = new OffscreenEmote();
                                PlanetManager.getLevel().area.map.AddChild(player.offScreenEmote);
                            }
                            player.offScreenEmote.showAttacking();
                            // For a giant target, the vertical gap is measured to the ground tile
                            // nearest to it raised half a tile, and the aim point drops to near
                            // its base.
                            float yDiff = Mathf.Abs(player.y - targ.y);
                            if (targ.isGiant()) {
                                Vector2 pos = PlanetManager.getLevel().area.map.getClosestGroundTileToClick(targ.GetPosition(), PlanetManager.getLevel().area.obstacles);
                                pos.y += Ship.tileSize / 2;
                                yDiff = Mathf.Abs(pos.y - player.y);
                            }
                            Vector2 cPos = targ.GetPosition();
                            if (targ.isGiant()) {
                                cPos.y = cPos.y - targ.height / 2 + ShipMap.tileSize / 2;
                            }
                            // The crewman fires only when on the ground, with the aim point in gun
                            // range, at most a tile apart vertically and with no wall between
                            // points 6 units below each.
                            if (player.onGround && player.isVectorWithinGunRadius(cPos) && yDiff <= ShipMap.tileSize && !PlanetManager.getLevel().area.map.hasWallBetweenPoints(new Vector2(player.x, player.y - 6f), new Vector2(targ.x, cPos.y - 6f), PlanetManager.getLevel().area.obstacles)) {
                                if (player.getGun().hideCooldownOG <= 0) {
                                    player.getGun().isVisible = true;
                                }
                                // Guns with a hide cooldown stay visible and shooting while
                                // hideCooldown is above 0, and are hidden once it runs out.
                                if (player.getGun().hideCooldownOG > 0) {
                                    player.getGun().hideCooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
                                    if (player.getGun().hideCooldown > 0) {
                                        player.getGun().isVisible = true;
                                        player.isShooting = true;
                                    }
                                    else {
                                        player.getGun().isVisible = false;
                                        player.isShooting = false;
                                    }
                                }
                                player.stopAll();
                                player.needsPath = false;
                                player.clearPath();
                                player.clearTempSprites();
                                if (targ.x > player.x) {
                                    player.faceRight();
                                }
                                else {
                                    player.faceLeft();
                                }
                                // A roll of 0 to 99 above chanceTOMisfire() fires. Otherwise the
                                // gun's cooldown restarts without a shot; with a chance of 10,
                                // rolls 11 to 99 fire.
                                if (Random.Range(0, 100) > player.chanceTOMisfire()) {
                                    player.shootGun(PlanetManager.getLevel().area.map);
                                }
                                else {
                                    player.getGun().cooldown = player.getGun().cooldownOrig;
                                }
                            }
                            else {
                                // Out of range or blocked, a pathless crewman not already queued
                                // for a route heads for the target.
                                if (player.getPathCount() <= 0 && !AStar.isPlayerInList(player)) {
                                    if (!targ.isGiant()) {
                                        player.addPathPoint(targ.GetPosition());
                                    }
                                    else {
                                        player.addPathPoint(new Vector2(targ.x, targ.y - targ.height / 2 + (ShipMap.tileSize / 4)));
                                        Debug.Log("heading out " + Time.timeSinceLevelLoad);
                                    }
                                    player.needsPath = true;
                                }
                            }
                        }
                        else {
                            //stop attacking
                            player.isAttacking = false;
                            player.itemToUse = "";
                            player.unshoot();
                            player.clearUsing();
                            // guard is saved around clearAI so the crewman's guard setting
                            // survives ending the attack.
                            bool wasGuarding = player.guard;
                            player.clearAI();
                            player.guard = wasGuarding;
                        }
                    }

                    // A crewman on a "reload" trip that reaches its ship's bounds gets a full
                    // magazine and walks back to miscPoint.
                    if (player.itemToUse == "reload") {
                        if (ShipManager.getShipByIndex(player.getCurrentShipIndex()).ADJboundingBox().Contains(player.GetPosition())) {
                            player.getGun().currentAmmo = player.getGun().maxAmmo;
                            player.itemToUse = "";
                            player.clearUsing();
                            player.clearPath();
                            player.needsPath = true;
                            player.addPathPoint(player.miscPoint);
                            player.miscPoint = Vector2.zero;
                            Debug.Log("head home");
                        }
                    }

                    // Unloading happens inside the ship's bounds with items held, no horizontal
                    // speed and itemToUse "ship". When the planet inventory is full, the item is
                    // still added if a ground stack with the same saveName has room for one more.
                    // Otherwise harvesting stops with "Cargo is full". Only the first carried item
                    // is added, then all carried items are cleared.
                    if (player.goAndHarvest) {
                        if (player.items != null && player.items.Count > 0 && player.xspeed == 0f && player.itemToUse == "ship") {
                            if (ShipManager.getShipByIndex(player.getCurrentShipIndex()).ADJboundingBox().Contains(player.GetPosition())) {
                                bool cancel = false;
                                if (UI_Inventory.PlanetInventoryFull()) {
                                    cancel = true;
                                    foreach (CRInventoryItem c in UI_Inventory.GetGroundItems()) {
                                        if (c.saveName == player.items[0].saveName) {
                                            if (c.numberInStack + 1 <= c.maxStack) {
                                                cancel = false;
                                                Debug.Log("actually, don't save it");
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (!cancel) {
                                    string itemName = null;
                                    if (player.items[0] != null) {
                                        itemName = player.items[0].itemName;
                                    }
                                    UI_Inventory.AddItemButCheckStack(player.items[0]);
                                    player.items.Clear();
                                    player.clearUsing();
                                    player.stopAll();
                                    player.clearPath();
                                    player.clearTempSprites();
                                    if (UI_Space_Crew.Active()) {
                                        if (UI_Space_Crew.GetCurrentCrewman() == player) {
                                            UI_Space_Crew.ClearCurrentItem();
                                        }
                                    }
                                    TextAlertManager.newHUDdetailstring(player.firstName + " " + player.lastName + " added an item to the cargo");
                                    if (itemName != null) {
                                        UI_MinorUpdates.NewUpdate(player.firstName + " " + player.lastName + " added " + itemName + " to the cargo");
                                    }
                                    player.RemoveConditionByName("item");
                                }
                                else {
                                    player.clearUsing();
                                    player.stopAll();
                                    player.clearAI();
                                    player.previousWasHarvest = false;
                                    player.clearPath();
                                    player.newMessage("Cargo is full");
                                }
                            }
                        }
                    }
                }
            }
            else {
                if (player.pathsprite != null) {
                    if (player.container != PlanetManager.getLevel().area.map) {
                        player.TotalClearPath();
                    }
                }
            }
        }
    }

    /// <summary>
    /// For a finished fire, leak or station, frees both the crewman and the object. During tutorial
    /// levels up to 9 it also removes the first tutorial arrow attached to that object.
    /// </summary>
    void checkIfDoneWithRepairable(Crewmen crewman, CRinteractable interactable) {
        if (interactable.done) {
            crewman.clearUsing();
            interactable.clearUser();
            if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() <= 9) {
                if (TutorialManager.GetArrowCount() > 0) {
                    for (int i = 0; i < TutorialManager.GetArrows().Count; i++) {
                        if (TutorialManager.GetArrows()[i].container == interactable) {
                            TutorialManager.GetArrows()[i].RemoveAllChildren();
                            TutorialManager.GetArrows()[i].RemoveFromContainer();
                            TutorialManager.GetArrows().Remove(TutorialManager.GetArrows()[i]);
                            return;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// On the planet map the level checks resource nodes instead. On a ship, the crewman's own
    /// station is worked and checked for completion, ending the call. An idle, pathless crewman
    /// takes damaged free stations in its room. A holder that has moved on is released. A crewman
    /// arriving at its target station starts using it.
    /// </summary>
    void handleUsingStations(Crewmen crewman) {
        if (onPlanet && crewman.container == PlanetManager.getLevel().area.map) {
            PlanetManager.getLevel().checkPlayerAgainstREsourceNodes(crewman);
        }
        else {
            List<Stations> stations = ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getAllStations();
            if (stations.Count > 0) {
                //using a power station
                for (int i = 0; i < stations.Count; i++) {
                    if (crewman.inUse && crewman.itemToUse != null) {
                        if (crewman.itemToUse == stations[i].id) {
                            if (stations[i].user == crewman.id) {
                                if (stations[i].covers()) {
                                    // A covering station draws the crewman just behind it.
                                    if (crewman.sortZ != stations[i].sortZ - 0.01f) {
                                        crewman.sortZ = stations[i].sortZ - 0.01f;
                                    }
                                }
                                if (stations[i].isBeingRepaired) {
                                    float boost = (ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).engAMT);
                                    // Repair per frame is (engAMT + 0.125 + 0.05 per repair level
                                    // + repair mod) times modspeed times deltaTime, and the
                                    // crewman also earns station experience.
                                    stations[i].repairing(((boost + 0.125f + (crewman.getRepairLevel() * 0.05f) + crewman.getRepairMod())) * SettingsManager.modspeed * Time.deltaTime);
                                    crewman.usingAStationGetExp(stations[i], inspires);
                                    // Once repaired, everyone aiming at the station is released
                                    // and this crewman immediately goes to use it normally.
                                    if (!stations[i].isDamaged()) {
                                        foreach (Crewmen c in getAllCrewmen()) {
                                            if (c.itemToUse == stations[i].id) {
                                                c.clearUsing();
                                            }
                                        }
                                        crewman.GoAndUseAStation(stations[i]);
                                        return;
                                    }
                                }
                                else if (stations[i].isFood) {
                                    feedCrewman(crewman, stations[i].modifier);
                                }
                                else if (stations[i].isSleep) {
                                    sleepCrewman(crewman, stations[i].modifier);
                                }
                                else if (stations[i].isEntertainment) {
                                    entertainCrewman(crewman, stations[i].modifier);
                                }
                                else if (stations[i].isTactical || stations[i].isScanner || stations[i].isNavigation || stations[i].isEngineering) {
                                    // During the tutorial, work stations give experience after
                                    // level 7 or only to the last crewman.
                                    if (TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 7 || getCrewmansIndex(crewman) == getAllCrewmen().Count - 1) {
                                        crewman.usingAStationGetExp(stations[i], inspires);
                                    }
                                }
                                else if (stations[i].isMedical) {
                                    // Medical stations heal at 2.5 times their modifier per scaled
                                    // tick.
                                    healCrewman(crewman, stations[i].modifier * 2.5f);
                                }
                                CheckForDoneWithStation(crewman, stations[i]);
                                return;
                            }
                        }
                    }
                    else {
                        //repair damaged stations in the room
                        if (!crewman.inUse) {
                            if (stations[i].roomNo == crewman.roomNumber() && stations[i].isDamaged() && !stations[i].inUse) {
                                if (crewman.getPathCount() <= 0) {
                                    crewman.goAndRepairStation(stations[i]);
                                }
                            }
                        }
                    }
                    if (crewman.itemToUse != stations[i].id) {
                        if (stations[i].user == crewman.id) {
                            stations[i].clearUser();
                        }
                    }
                    else {
                        //if you are switching to another station and you are standing around in a stationstation, clear it
                        if (crewman.itemToUse == stations[i].id) {
                            // A crewman marked in use for a station that someone else holds is
                            // stopped and cleared.
                            if (crewman.inUse) {
                                if (stations[i].user != crewman.id) {
                                    crewman.stopAll();
                                    crewman.clearPath();
                                    crewman.clearTempSprites();
                                    crewman.clearAI();
                                    crewman.clearUsing();
                                }
                            }
                        }
                    }
                    if (crewman.itemToUse == stations[i].id) {
                        if (crewman.isUsingStation) {
                            if (!crewman.inUse && !stations[i].inUse) {
                                // Arrival needs the crewman within 10 units of the station's x and
                                // overlapping its bounds.
                                if (Mathf.Abs(crewman.x - stations[i].x) <= 10f && stations[i].boundingBox().CheckIntersect(crewman.boundingBox()) && Mathf.Abs(crewman.x - stations[i].x) < ShipMap.tileSize) {
                                    // An unpowered, undamaged station cannot be used and the
                                    // crewman gives up. A damaged one is accepted without power so
                                    // it can be repaired.
                                    if (!stations[i].isPowered() && !stations[i].isDamaged()) {
                                        crewman.stopAll();
                                        crewman.clearPath();
                                        crewman.clearUsing();
                                        return;
                                    }
                                    FXObject o = new FXObject();
                                    o.callUseStationEffect();
                                    crewman.AddChild(o);
                                    SpecialFX.runSpecialEffect(o);
                                    crewman.stopAll();
                                    crewman.desiredPosition.x = stations[i].x;
                                    stations[i].inUse = true;
                                    crewman.inUse = true;
                                    stations[i].user = crewman.id;
                                    showBonusText(stations[i], crewman);
                                    bool okToBonus = crewman.okToPassBonus();
                                    // Work stations announce when a crewman's needs are unmet and
                                    // it gives no bonus.
                                    if (!okToBonus) {
                                        if (stations[i].isNavigation || stations[i].isEngineering || stations[i].isTactical || stations[i].isScanner) {
                                            string str = "";
                                            str += crewman.firstName;
                                            if (crewman.lastName != "" && crewman.lastName != " ") {
                                                str += " " + crewman.lastName + " ";
                                            }
                                            else {
                                                str += " ";
                                            }
                                            str += "needs are not met, giving no bonus to their station";
                                            TextAlertManager.newSingleStringAlert(str);
                                        }
                                    }
                                    // Station sounds play only for the ship currently shown.
                                    if (ShipManager.getCurrentIndex() == crewman.getCurrentShipIndex()) {
                                        if (stations[i].sounds == null) {
                                            CRSoundManager.playSoundEffectMOD(stations[i].getSoundString(), 0.1f);
                                        }
                                        else {
                                            int index = Random.Range(0, stations[i].sounds.Count);
                                            CRSoundManager.playSoundEffect(stations[i].sounds[index]);
                                        }
                                    }
                                    // Using a station has a 1 in 10000 chance of adding the
                                    // hipster trait.
                                    int rand = Random.Range(0, 10000);
                                    if (rand == 800) {
                                        crewman.addTrait(new Trait_hipster());
                                    }
                                    else if (rand == 10001) {
                                        crewman.addTrait(new Trait_nerd());
                                    }
                                    // An undamaged station puts the crewman behind it if it covers
                                    // and idles it if the station says so. A damaged one starts a
                                    // repair.
                                    if (!stations[i].isDamaged()) {
                                        if (stations[i].covers()) {
                                            crewman.sortZ = stations[i].sortZ - 1;
                                        }
                                        if (stations[i].idlesPlayer()) {
                                            crewman.standIdle = true;
                                        }
                                    }
                                    else {
                                        stations[i].isBeingRepaired = true;
                                        crewman.isReparing = true;
                                        if (Random.Range(0, 1000) == 505) {
                                            crewman.addTrait(new trait_greasemonkey());
                                        }
                                    }
                                }
                                // The modifier is refreshed on every approach frame and on the
                                // arrival frame.
                                bool operatorModifier = crewman.okToPassBonus();
                                CrewmenManager.SetUserModifier(stations[i], crewman, operatorModifier);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the station's user modifier from the crewman's skill when the station is powered and
    /// undamaged. If the crewman fails its needs check the modifier is 0. A damaged or unpowered
    /// station is left unchanged. Navigation uses level times 30. Tactical adds TacticalBonus
    /// rounded up, so level 2 with a bonus of 0.3 gives 3.
    /// </summary>
    public static void SetUserModifier(Stations station, Crewmen crewman, bool okToBonus) {
        if (!station.isDamaged() && station.isPowered()) {
            if (station.isScanner) {
                int mod = 0;
                if (okToBonus) {
                    mod += crewman.getScannerLevel();
                }
                station.setUserModifier(mod);
            }
            else if (station.isEngineering) {
                int mod = 0;
                if (okToBonus) {
                    mod += crewman.getEngineeringLevel();
                }
                station.setUserModifier(mod);
            }
            else if (station.isTactical) {
                int mod = 0;
                if (okToBonus) {
                    mod += crewman.getTacticalLevel() + (int)Mathf.Ceil(crewman.TacticalBonus());
                }
                station.setUserModifier(mod);
            }
            else if (station.isNavigation) {
                int mod = 0;
                if (okToBonus) {
                    mod += crewman.getNavigationLevel() * 30;
                }
                station.setUserModifier(mod);
            }
        }
    }

    /// <summary>
    /// Floats a green bonus label on a powered, undamaged station. Scanner, engineering, tactical
    /// and navigation stations also create and run a second label, which is not added to any
    /// container here.
    /// </summary>
    void showBonusText(Stations station, Crewmen crewman) {
        string bonus = "";
        bool repeat = true;
        if (!station.isDamaged() && station.isPowered()) {
            if (station.isScanner) {
                bonus = "+accuracy";
            }
            else if (station.isEngineering) {
                bonus = "+repair";
            }
            else if (station.isTactical) {
                bonus = "+damage";
            }
            else if (station.isNavigation) {
                bonus = "+speed";
            }
            else if (station.isEntertainment) {
                bonus = "+fun";
                repeat = false;
            }
            else if (station.isFood) {
                bonus = "+food";
                repeat = false;
            }
            else if (station.isSleep) {
                bonus = "+sleep";
                repeat = false;
            }
            else if (station.isMedical) {
                bonus = "+heal";
                repeat = false;
            }
        }
        if (bonus != "") {
            TextFX f = new TextFX(bonus, Vector2.zero, Color.green);
            station.AddChild(f);
            SpecialFX.runTextEffect(f);
            if (repeat) {
                TextFX f2 = new TextFX(bonus, Vector2.zero, Color.green);
                UIManager.GetInstance();
                SpecialFX.runTextEffect(f2);
            }
        }
    }

    /// <summary>
    /// Linear search returning the first crewman with that id, or null when none matches or no
    /// manager exists.
    /// </summary>
    public static Crewmen getCrewmanById(string id) {
        if (instance != null && instance.crew != null) {
            for (int i = 0; i < instance.crew.Count; i++) {
                if (instance.crew[i].id == id) {
                    return instance.crew[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Right-click orders for a selected crewman on the ship currently shown. It lists leaks unless
    /// noStationUse is set, fires, stations (only medical ones with noStationUse or for
    /// dronecopters; hipsters refuse a hovered station of a kind another crewman on board is using)
    /// and, on the planet, resource nodes. The first free one under the mouse is used, repaired or
    /// harvested. Trader, talk, agency and shipyard NPCs under the mouse become walk targets.
    /// </summary>
    public void checkForInteractableClick(Crewmen crewman) {
        if (!onPlanet) {
            if (ShipManager.getCurrentlyVisibleShip() != ShipManager.getShipByIndex(crewman.getCurrentShipIndex())) {
                return;
            }
        }
        if (crewman.hasMoveCommand) {
            return;
        }
        if (crewman.isSelected && selectedCrewmenIndexes.Count > 0) {
            if (!ShipMenu.active()) {
                if (MouseManager.useRight()) {
                    Ship ship = ShipManager.getShipByIndex(crewman.getCurrentShipIndex());
                    List<CRinteractable> list = new List<CRinteractable>();
                    if (!crewman.noStationUse) {
                        if (ship.leaks != null) {
                            if (ship.leaks.Count > 0) {
                                foreach (HullLeak l in ship.leaks) {
                                    list.Add((CRinteractable)l);
                                }
                            }
                        }
                    }
                    if (ship.fires != null) {
                        if (ship.fires.Count > 0) {
                            foreach (ShipFire s in ship.fires) {
                                list.Add((CRinteractable)s);
                            }
                        }
                    }
                    foreach (Stations n in ship.getAllStations()) {
                        // With noStationUse only medical stations are offered; dronecopters lose
                        // every non-medical station again right after it is added.
                        if (!crewman.noStationUse || n.isMedical) {
                            list.Add((CRinteractable)n);
                            if (crewman.race == "dronecopter" && !n.isMedical) {
                                list.Remove((CRinteractable)n);
                            }
                            else if (crewman.IsHipster()) {
                                //check hover for other crewman who ahveb same talent
                                foreach (Crewmen c in getAllCrewmen()) {
                                    if (c.getCurrentShipIndex() == crewman.getCurrentShipIndex()) {
                                        if (c != crewman) {
                                            Stations s = ship.GetStationById(c.itemToUse);
                                            if (s != null) {
                                                bool doit = false;
                                                if (s.isNavigation && n.isNavigation) {
                                                    doit = true;
                                                }
                                                else if (s.isEngineering && n.isEngineering) {
                                                    doit = true;
                                                }
                                                else if (s.isTactical && n.isTactical) {
                                                    doit = true;
                                                }
                                                else if (s.isScanner && n.isScanner) {
                                                    doit = true;
                                                }
                                                if (doit) {
                                                    if (n.boundingBox().Contains(n.container.GetLocalMousePosition())) {
                                                        crewman.newMessage("I'm a bit too cool for that");
                                                        list.Remove((CRinteractable)n);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (onPlanet) {
                        if (PlanetManager.getLevel().getAllResources() != null) {
                            foreach (ResourceNode r in PlanetManager.getLevel().getAllResources()) {
                                list.Add((CRinteractable)r);
                            }
                        }
                    }
                    // Only free items under the mouse count, and the first match ends the call
                    // with the right click marked used.
                    foreach (CRinteractable item in list) {
                        if (crewman.isSelected && !item.inUse) {
                            if (item.container != null) {
                                if (item.boundingBox().Contains(item.container.GetLocalMousePosition())) {
                                    if (item.isStation) {
                                        // Station items are matched by reference against the
                                        // ship's station list before being used.
                                        foreach (Stations s in ship.getAllStations()) {
                                            if (s == item) {
                                                crewman.GoAndUseAStation(item);
                                                //register as used... for now
                                                MouseManager.registerRightUsed();
                                                CRSoundManager.playSoundEffect("courseset");
                                                return;
                                            }
                                        }
                                    }
                                    else if (item.isRepair) {
                                        crewman.goAndRepairStation(item);
                                        //register as used... for now
                                        MouseManager.registerRightUsed();
                                        CRSoundManager.playSoundEffect("courseset");
                                        return;
                                    }
                                    else if (item.isHarvestable) {
                                        if (crewman.container == PlanetManager.getLevel().area.map) {
                                            // Harvesting needs room for another item; otherwise
                                            // the crewman says it is full and is told to drop off
                                            // first.
                                            if (crewman.items == null || crewman.items.Count < crewman.maxItems) {
                                                crewman.goAndUseResourceNode(item);
                                                //register as used... for now
                                                CRSoundManager.playSoundEffect("courseset");
                                                MouseManager.registerRightUsed();
                                                return;
                                            }
                                            else {
                                                crewman.FullInvResponse();
                                                TextAlertManager.newHUDdetailstring(crewman.firstName + " " + crewman.lastName + " needs to drop off their item at the ship first");
                                                UI_MinorUpdates.NewUpdate(crewman.firstName + " " + crewman.lastName + " needs to drop off their item at the ship first");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    //NPCS for traders and stuff
                    List<NPC> npcs = new List<NPC>();
                    if (onPlanet) {
                        npcs = PlanetManager.getLevel().area.npcs;
                    }
                    for (int i = 0; i < npcs.Count; i++) {
                        if (npcs[i].isTrader || npcs[i].isTalk || npcs[i].isAgency || npcs[i].isShipyard) {
                            Crewmen player = crewman;
                            // A dronecopter or dog ends the whole NPC scan.
                            if (player.race == "dronecopter" || player.race == "dog") {
                                break;
                            }
                            if (player.getHealth() > 0) {
                                if (player.container == npcs[i].container) {
                                    if (!PlanetManager.isTakingOff()) {
                                        // getSelectedCrewmen can return null, which is checked
                                        // before its count.
                                        if (getSelectedCrewmen() != null && getSelectedCrewmen().Count > 0) {
                                            if (player.isSelected && Input.GetMouseButtonUp(1)) {
                                                if (npcs[i].container != null) {
                                                    if (npcs[i].boundingBox().Contains(npcs[i].container.GetLocalMousePosition())) {
                                                        player.clearPath();
                                                        player.clearTempSprites();
                                                        player.clearAI();
                                                        player.clearUsing();
                                                        Vector2 point = npcs[i].GetPosition();
                                                        if (npcs[i].currentTile != null) {
                                                            // The walk target is the NPC's tile raised one full
                                                            // tile, or the NPC's own position raised half a tile
                                                            // when it has no tile.
                                                            point = new Vector2(npcs[i].currentTile.x, npcs[i].currentTile.y + Ship.tileSize / 2);
                                                        }
                                                        point.y += Ship.tileSize / 2;
                                                        player.addPathPoint(point);
                                                        player.needsPath = true;
                                                        player.itemToUse = npcs[i].id;
                                                        npcs[i].SelectedFlash();
                                                        FXObject o = new FXObject();
                                                        o.CallSelectUse();
                                                        npcs[i].AddChild(o);
                                                        SpecialFX.runSpecialEffect(o);
                                                        MouseManager.registerRightUsed();
                                                        break;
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
            }
        }
    }

    /// <summary>
    /// Decides whether a crewman leaves its station. Out of combat, a crewman with personalityType
    /// 2 toggles crazyMode at random: rolls 981 to 991 of 1000 turn it off (11 in 1000) and only
    /// 434 turns it on. If the station's user is no longer this crewman, the crewman drops it.
    /// Otherwise it leaves medical, food, entertainment or sleep stations once healed, full, not
    /// bored or rested, with a message.
    /// </summary>
    void CheckForDoneWithStation(Crewmen crewman, Stations station) {
        float amount = 32;
        //no more cray cray
        if (!UI_Combat.Active()) {
            if (crewman.personalityType == 2) {
                //SOMETHING FOR CRAZY GUY
                if (crewman.crazyMode) {
                    int rand = Random.Range(0, 1000);
                    if (rand >= 981 && rand < 992) {
                        crewman.crazyMode = false;
                    }
                }
                else {
                    int rand = Random.Range(0, 1000);
                    if (rand == 434) {
                        crewman.crazyMode = true;
                    }
                }
            }
        }
        // Being displaced as user sends the crewman 32 units left or right in space. It also costs
        // 1 health if the station is damaged and the crewman was not repairing.
        if (station.user != crewman.id) {
            if (crewman.itemToUse == station.id) {
                crewman.inUse = false;
                crewman.RemoveGray();
                station.inUse = false;
                crewman.itemToUse = "";
                station.clearUser();
                crewman.clearUsing();
                //select a direction
                if (Random.Range(0, 10) > 5) {
                    amount *= -1;
                }
                if (!onPlanet) {
                    crewman.setADestination(new Vector2(crewman.x + amount, crewman.y));
                }
                //feed into damage at the end
                if (station.isDamaged()) {
                    if (!crewman.isReparing) {
                        crewman.setHealth(crewman.getHealth() - 1);
                        crewman.pingHealth();
                    }
                }
            }
        }
        else {
            //healed to capacity
            if (!station.isDamaged() && crewman.getHealth() >= crewman.GetHpOriginal() && station.isMedical) {
                if (station.user == crewman.id) {
                    if (crewman.itemToUse == station.id) {
                        crewman.inUse = false;
                        station.inUse = false;
                        crewman.RemoveGray();
                        crewman.itemToUse = "";
                        station.clearUser();
                        crewman.clearUsing();
                        //select a direction
                        if (Random.Range(0, 10) > 5) {
                            amount *= -1;
                        }
                        if (!onPlanet) {
                            crewman.setADestination(new Vector2(crewman.x + amount, crewman.y));
                        }
                        TextAlertManager.newSingleStringAlert(crewman.firstName + " " + crewman.lastName + " Fully healed");
                        UI_MinorUpdates.NewUpdate(crewman.firstName + " " + crewman.lastName + " Fully healed");
                        // Finishing at a medical station has a 1 in 1000 chance of the medic
                        // trait.
                        if (Random.Range(0, 1000) == 911) {
                            crewman.addTrait(new Trait_medic());
                        }
                    }
                }
            }
            //food time
            if (!station.isDamaged() && crewman.hungerFull() && station.isFood) {
                if (station.user == crewman.id) {
                    if (crewman.itemToUse == station.id) {
                        crewman.inUse = false;
                        station.inUse = false;
                        crewman.RemoveGray();
                        crewman.itemToUse = "";
                        station.clearUser();
                        crewman.clearUsing();
                        // Finishing at a food station has a 1 in 10000 chance of the invisible man
                        // trait.
                        int rand = Random.Range(0, 10000);
                        if (rand == 911) {
                            crewman.addTrait(new Trait_invisibleman());
                        }
                        else if (rand == 1986) {
                            crewman.addTrait(new trait_glutton());
                        }
                        //select a direction
                        if (Random.Range(0, 10) > 5) {
                            amount *= -1;
                        }
                        if (!onPlanet) {
                            crewman.setADestination(new Vector2(crewman.x + amount, crewman.y));
                        }
                        TextAlertManager.newSingleStringAlert(crewman.firstName + " " + crewman.lastName + " is full");
                        UI_MinorUpdates.NewUpdate(crewman.firstName + " " + crewman.lastName + " is full");
                    }
                }
            }
            //Entertainment
            if (!station.isDamaged() && crewman.notBored() && station.isEntertainment) {
                if (station.user == crewman.id) {
                    if (crewman.itemToUse == station.id) {
                        crewman.inUse = false;
                        station.inUse = false;
                        crewman.RemoveGray();
                        crewman.itemToUse = "";
                        station.clearUser();
                        crewman.clearUsing();
                        //select a direction
                        if (Random.Range(0, 10) > 5) {
                            amount *= -1;
                        }
                        if (!onPlanet) {
                            crewman.setADestination(new Vector2(crewman.x + amount, crewman.y));
                        }

                        TextAlertManager.newSingleStringAlert(crewman.firstName + " " + crewman.lastName + " is content");
                        UI_MinorUpdates.NewUpdate(crewman.firstName + " " + crewman.lastName + " is content");

                    }
                }
            }
            //sleep
            if (!station.isDamaged() && crewman.allRested() && station.isSleep) {
                if (station.user == crewman.id) {
                    if (crewman.itemToUse == station.id) {
                        crewman.inUse = false;
                        station.inUse = false;
                        crewman.RemoveGray();
                        crewman.itemToUse = "";
                        station.clearUser();
                        crewman.clearUsing();
                        //select a direction
                        if (Random.Range(0, 10) > 5) {
                            amount *= -1;
                        }
                        // Finishing at a sleep station has a 1 in 20000 chance of the cold rice
                        // trait.
                        if (Random.Range(0, 20000) == 1986) {
                            crewman.addTrait(new Trait_coldrice());
                        }
                        if (!onPlanet) {
                            crewman.setADestination(new Vector2(crewman.x + amount, crewman.y));
                        }

                        TextAlertManager.newSingleStringAlert(crewman.firstName + " " + crewman.lastName + " fully rested");
                        UI_MinorUpdates.NewUpdate(crewman.firstName + " " + crewman.lastName + " fully rested");

                    }
                }
            }
        }
    }

    /// <summary>
    /// Healing is scaled by modspeed and deltaTime, so it is a rate per second.
    /// </summary>
    void healCrewman(Crewmen crewman, float amount) {
        amount = amount * SettingsManager.modspeed * Time.deltaTime;
        crewman.setHealth(crewman.getHealth() + amount);
        crewman.pingHealth();
    }

    /// <summary>
    /// Gluttons gain half as much per tick, so they stay at a food station longer.
    /// </summary>
    void feedCrewman(Crewmen crewman, float amount) {
        if (crewman.IsGluttion()) {
            //gluttion bonus
            amount /= 2;
        }
        crewman.feed(amount * SettingsManager.modspeed * Time.deltaTime);
    }

    void entertainCrewman(Crewmen crewman, float amount) {
        crewman.entertain(amount * SettingsManager.modspeed * Time.deltaTime);
    }

    /// <summary>
    /// Crewmen with cold rice gain sleep at twice the rate.
    /// </summary>
    void sleepCrewman(Crewmen crewman, float amount) {
        if (crewman.IsColdrice()) {
            //cold rice bonus
            amount *= 2;
        }
        crewman.sleeping(amount * SettingsManager.modspeed * Time.deltaTime);
    }

    /// <summary>
    /// Idle behaviour for one crewman. The crewman with id internetjanitor only wanders, waiting 10
    /// to 19 units of needsSearch between wanders. Others roll when pathless, not in use, not
    /// paused and no one else has searched this frame. On a roll over 50 they look for a free
    /// powered food, sleep or entertainment station if hungry, sleepy or bored. When bored and none
    /// is free, they may take a random station, chat or wander.
    /// </summary>
    public void handleAI(Crewmen crewman) {
        if (crewman.getPathCount() <= 0 && crewman.id == "internetjanitor") {
            if (crewman.needsSearch <= 0) {
                if (crewman.sortZ > 4) {
                    crewman.sortZ = 4;
                }
                crewman.handleWandering();
                crewman.needsSearch += Random.Range(10, 20);
                return;
            }
            else {
                crewman.needsSearch -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
            }
        }
        // Only one crewman runs this search per frame; searchedNeeds is cleared at the end of
        // instanceUpdate.
        if (crewman.getPathCount() <= 0 && !crewman.inUse && !crewman.pauseNeeds && !searchedNeeds) {
            if (crewman.needsSearch <= 0) {
                searchedNeeds = true;
                // The next search waits 5 to 19 units of needsSearch.
                crewman.needsSearch = Random.Range(5, 20);
                int rand = Random.Range(0, 100);
                Ship currentShip = ShipManager.getShipByIndex(crewman.getCurrentShipIndex());
                if (rand > 50 && currentShip != null) {
                    if (currentShip.hasFood && crewman.getPathCount() <= 0) {
                        if (crewman.isHungry()) {
                            if (!UI_Combat.Active()) {
                                if (crewman.itemToUse == "" && !crewman.isSelected) {
                                    foreach (Stations s in ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getAllStations()) {
                                        if (s.isPowered()) {
                                            if (s.isFood) {
                                                if (s.user == "" && !s.inUse) {
                                                    crewman.GoAndUseAStation(s);
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (currentShip.hasSleep && crewman.getPathCount() <= 0) {
                        if (crewman.isSleepy()) {
                            if (!UI_Combat.Active()) {
                                if (crewman.itemToUse == "" && !crewman.isSelected) {
                                    foreach (Stations s in ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getAllStations()) {
                                        if (s.isPowered()) {
                                            if (s.isSleep) {
                                                if (s.user == "" && !s.inUse) {
                                                    crewman.GoAndUseAStation(s);
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (crewman.getPathCount() <= 0 && crewman.itemToUse == "" && !crewman.isSelected) {
                        if (crewman.isBored()) {
                            if (!UI_Combat.Active()) {
                                if (currentShip.hasEntertainment) {
                                    foreach (Stations s in ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getAllStations()) {
                                        if (s.isPowered()) {
                                            if (s.isEntertainment) {
                                                if (s.user == "" && !s.inUse) {
                                                    crewman.GoAndUseAStation(s);
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                                // After rollForRandomStation, rolls 91 to 99 (9%) send the crewman
                                // to the first free, undamaged, powered station.
                                if (crewman.getPathCount() <= 0 && crewman.rollForRandomStation()) {
                                    List<Stations> stations = ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getAllStations();
                                    if (Random.Range(0, 100) > 90) {
                                        for (int i = 0; i < stations.Count; i++) {
                                            if (!stations[i].inUse && !stations[i].isDamaged() && stations[i].isPowered()) {
                                                crewman.GoAndUseAStation(stations[i]);
                                                return;
                                            }
                                        }
                                    }
                                }
                                else {
                                    // Otherwise, on rolls 51 to 99 a free crewman calls
                                    // rollForTalking and wanders when that leaves wantsToTalk
                                    // unset.
                                    if (Random.Range(0, 100) > 50) {
                                        if (!crewman.inUse) {
                                            crewman.rollForTalking();
                                            if (crewman.wantsToTalk) {
                                                crewman.wantsToTalk = false;
                                                return;
                                            }
                                            else {
                                                crewman.handleWandering();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // A crewman wanting to talk walks to the first crewman in the same container who
                // is neither selected, talking nor internetjanitor.
                if (crewman.wantsToTalk && crewman.itemToUse == "") {
                    if (crewman.itemToUse == "") {
                        for (int i = 0; i < crew.Count; i++) {
                            if (crew[i] != crewman) {
                                if (crew[i].container == crewman.container) {
                                    if (!crew[i].isSelected) {
                                        if (!crew[i].wantsToTalk) {
                                            if (crewman.id != "internetjanitor" && crew[i].id != "internetjanitor") {
                                                crewman.clearUsing();
                                                crewman.clearAI();
                                                crewman.wantsToTalk = true;
                                                crewman.itemToUse = crew[i].id;
                                                crewman.clearPath();
                                                crewman.clearTempSprites();
                                                crewman.addPathPoint(crew[i].GetPosition());
                                                crewman.needsPath = true;
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        Debug.Log("cleared talk");
                    }
                }
            }
            else {
                // Between searches the countdown only runs while the crewman is not using
                // anything.
                if (crewman.needsSearch > 0) {
                    if (!crewman.inUse) {
                        crewman.needsSearch -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Pairs chatting crewmen. A crewman walking to talk stops when the bounds meet. If the other
    /// is free, both are stopped, marked in use, pointed at each other by itemToUse and turned to
    /// face each other; if the other is already in a chat, the approach is abandoned. While
    /// chatting the crewman is entertained and may break off or start a fight.
    /// </summary>
    public void HandleChatting(Crewmen crewman) {
        if (crewman.itemToUse != "") {
            if (crewman.wantsToTalk) {
                if (!crewman.inUse) {
                    for (int i = 0; i < crew.Count; i++) {
                        if (crew[i].id == crewman.itemToUse) {
                            if (crew[i].boundingBox().CheckIntersect(crewman.boundingBox())) {
                                if (crew[i].inUse) {
                                    if (crew[i].wantsToTalk) {
                                        crewman.stopAll();
                                        crewman.clearUsing();
                                        crewman.clearAI();
                                        crewman.clearPath();
                                        crewman.clearTempSprites();
                                    }
                                }
                                else {
                                    crewman.stopAll();
                                    crewman.clearUsing();
                                    crewman.clearAI();
                                    crewman.clearPath();
                                    crewman.clearTempSprites();
                                    crew[i].stopAll();
                                    crew[i].clearUsing();
                                    crew[i].clearAI();
                                    crew[i].clearPath();
                                    crew[i].clearTempSprites();
                                    crew[i].wantsToTalk = true;
                                    crewman.wantsToTalk = true;
                                    crew[i].itemToUse = crewman.id;
                                    crewman.itemToUse = crew[i].id;
                                    crew[i].inUse = true;
                                    crewman.inUse = true;
                                    crewman.standTheCrewman();
                                    crew[i].standTheCrewman();
                                    if (crewman.x > crew[i].x) {
                                        crewman.faceLeft();
                                        crew[i].faceRight();
                                    }
                                    else {
                                        crewman.faceRight();
                                        crew[i].faceLeft();
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    // Chatting entertains at 0.075 per scaled tick.
                    entertainCrewman(crewman, 0.075f);
                    crewman.checkForChatBreak();
                    Crewmen cc = getCrewmanById(crewman.itemToUse);
                    if (cc != null) {
                        // The chat ends when the partner no longer names this crewman.
                        if (cc.itemToUse != crewman.id) {
                            crewman.clearUsing();
                        }
                        else {
                            //using is set? well pick a fight
                            crewman.rollForAnger();
                            // On anger the partner is freed and hit for 1, the crewman turns red
                            // and switches to attacking it.
                            if (crewman.angry) {
                                cc.clearUsing();
                                if (!cc.isSingleSprite && crewman.head != null) {
                                    crewman.head.setColor(Color.red);
                                }
                                else {
                                    crewman.setColor(Color.red);
                                }
                                crewman.pleasePunch = true;
                                crewman.clearUsing();
                                crewman.itemToUse = cc.id;
                                crewman.isAttacking = true;
                                crewman.wantsToTalk = false;
                                cc.gotHit(1, crewman.GetPosition());
                                FXObject obj = new FXObject();
                                obj.callRedHitGFX();
                                obj.setColor(Color.red);
                                cc.AddChild(obj);
                                SpecialFX.runSpecialEffect(obj);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows queued health and defence changes as floating text, throttled by popcool and cpopcool
    /// (counted down 0.1 per scaled tick). When a cooldown runs out, the queued entries are merged
    /// by descriptor and each group becomes one label. Health totals are floored to two decimals:
    /// three fire hits of -0.008 sum to -0.024 and show as -0.03.
    /// </summary>
    public void HandlePops(Crewmen c) {
        // With nothing queued the cooldown is held at its full value, so the first new change
        // waits a full period.
        if (c.hpadjusts.Count <= 0) {
            if (c.popcool < c.popcoolog) {
                c.popcool = c.popcoolog;
            }
        }
        else {
            c.popcool -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
            if (c.popcool <= 0) {
                c.popcool = c.popcoolog;
                // Each pass takes the first entry and folds in every later entry with the same
                // descriptor, until the queue is empty.
                bool done = false;
                while (!done) {
                    PopMod lhp = c.hpadjusts[0];
                    c.hpadjusts.RemoveAt(0);
                    List<PopMod> removed = new List<PopMod>();
                    foreach (PopMod mod in c.hpadjusts) {
                        if (lhp.descriptor == mod.descriptor) {
                            lhp.amount += mod.amount;
                            removed.Add(mod);
                        }
                    }
                    foreach (PopMod r in removed) {
                        c.hpadjusts.Remove(r);
                    }
                    {
                        string signage = "";
                        // Only positive totals get a plus sign; negative numbers carry their own
                        // minus.
                        if (lhp.amount > 0) {
                            signage = "+";
                        }
                        float amt2 = lhp.amount;
                        amt2 *= 100;
                        amt2 = Mathf.Floor(amt2);
                        amt2 /= 100;
                        TextFX f = new TextFX(signage + amt2 + " " + lhp.descriptor, new Vector2(0, c.height / 4), lhp.color);
                        c.AddChild(f);
                        SpecialFX.runTextEffect(f);
                        if (c.hpadjusts.Count <= 0) {
                            done = true;
                        }
                    }
                }
            }
        }
        //DEFENSE
        if (c.dyadjust.Count <= 0) {
            if (c.cpopcool < c.cpopcoolog) {
                c.cpopcool = c.cpopcoolog;
            }
        }
        else {
            c.cpopcool -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
            if (c.cpopcool <= 0) {
                c.cpopcool = c.cpopcoolog;
                bool done = false;
                while (!done) {
                    PopMod lhp = c.dyadjust[0];
                    c.dyadjust.RemoveAt(0);
                    List<PopMod> removed = new List<PopMod>();
                    foreach (PopMod mod in c.dyadjust) {
                        if (lhp.descriptor == mod.descriptor) {
                            lhp.amount += mod.amount;
                            removed.Add(mod);
                        }
                    }
                    foreach (PopMod r in removed) {
                        c.dyadjust.Remove(r);
                    }
                    {
                        string signage = "";
                        if (lhp.amount > 0) {
                            signage = "+";
                        }
                        // Defence totals are shown as summed, without rounding.
                        TextFX f = new TextFX(signage + lhp.amount + " " + lhp.descriptor, new Vector2(0, c.height / 4), lhp.color);
                        c.AddChild(f);
                        SpecialFX.runTextEffect(f);
                        if (c.dyadjust.Count <= 0) {
                            done = true;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Static entry point for the frame update; it needs a constructed manager.
    /// </summary>
    public static void update() {
        instance.instanceUpdate();
    }
}
