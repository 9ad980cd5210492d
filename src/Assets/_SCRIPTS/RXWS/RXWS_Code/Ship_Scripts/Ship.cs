/*
 * Builds a ship from a tile map and then runs it each frame: its hull, stations, guns, damage,
 * fires, hull leaks, crew collision and destruction effects. SetupShipAppearance and
 * setupBaseStats store the sprite, tileset and stats. actuallyGenerateTheShip then loads the map,
 * finds its obstacle, background and hidden layers, and creates doors, rooms and elevators from
 * map objects. It also attaches stations, restores saved fires and leaks, and adds the shield
 * sprite and engine effects. Fires, leaks, stations, doors and crew share the map's coordinate
 * space and are matched to rooms by bounding-box tests. Collision maps actor positions onto
 * 16-pixel grid cells that index obstacles.tempTiles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Ship. Defines the Player Ship and Child Ships.
/// </summary>
public class Ship : CRobject
{
    /// <summary>
    /// Prefix passed together with atlastString to AtlasLoader.LoadAnAtlas during
    /// actuallyGenerateTheShip.
    /// </summary>
    private string baseString = "Atlases/";

    //Properties
    public bool runAI = false;
    /// <summary>
    /// Destruction countdown. Each effect tick of runnDestroyedShipGraphics lowers it; once it
    /// reaches zero, every crewman still on this map is killed and the ship starts fading.
    /// </summary>
    public float deadcounter = 10;
    /// <summary>
    /// Timer that gates trail changes in RunEngineGraphics. It falls by 0.1 * modspeed * deltaTime
    /// and is reset to 0.5 after each change. At modspeed 1 that is about 5 seconds between adding
    /// or removing one trail sprite.
    /// </summary>
    private float trailcounter = 0.5f;
    public bool chaseAI = false;

    //Positions
    public string secondspriteColor;
    /// <summary>
    /// Both this and startPosition are set to the centred, floored position computed by PositionIt.
    /// </summary>
    public Vector2 desiredPosition;
    public Vector2 startPosition;

    //Sprite Stuff
    private string tileSetPath;
    private string tilesetToUse;
    private string spriteName;
    /// <summary>
    /// When this is non-empty and AtlasLoader.HasAtlas returns 9999 for it, the atlas is loaded
    /// before the map file.
    /// </summary>
    public string atlastString;

    //Lists
    public int cargoPods = 0;
    /// <summary>
    /// Copies of the ship sprite drawn behind it. RunEngineGraphics grows or shrinks this list one
    /// sprite at a time toward the requested count.
    /// </summary>
    private List<CRobject> trail;

    /// <summary>
    /// Attached as children during generation. Each is updated with the engine energy fraction, and
    /// all are removed from the display and cleared when the destruction graphics are built.
    /// </summary>
    public List<ShipEngineEffect> engineeffects = null;

    /// <summary>
    /// Set from outside; nothing in this class reads it.
    /// </summary>
    public bool swapsTargets;

    public string iconString;
    public bool unmanned;

    //Showing/Hiding
    public bool rise;

    /// <summary>
    /// While any of these four movement flags is set, setAndRattleShip ignores new rattles.
    /// </summary>
    public bool goLeft;
    public bool goRight;

    public bool goOffLeft;
    public bool goOffRight;
    public bool EMP = false;
    public bool landed = false;
    /// <summary>
    /// A single solid-coloured copy of the ship sprite. It is created at alpha 0 in
    /// actuallyGenerateTheShip.
    /// </summary>
    public FSprite shieldsprite;
    public bool combatHide;
    public bool destroyed = false;
    /// <summary>
    /// Set from outside; nothing in this class reads it.
    /// </summary>
    public int currentIndex;
    public int crewCount;

    //Yspeed
    public float yspeed;

    //Strings
    public string oulineScanString;

    public string detailScanString;

    //Base Stats
    public int cost;

    public string shipName;

    public string unknownName;

    /// <summary>
    /// Current shield points. doDamageToShip takes damage from shields before armor, and generation
    /// clamps this value down to shieldOrig.
    /// </summary>
    public float shields;

    /// <summary>
    /// Full shield value from setupBaseStats. It caps shields when the ship is generated.
    /// </summary>
    public float shieldOrig;

    //Armor and Shielding
    public float armorOrig;

    /// <summary>
    /// Current armor. It absorbs whatever damage the shields do not, and generation clamps it to
    /// armorOrig.
    /// </summary>
    public float armor;

    //Scanning and Travel
    public float topSpeed;

    /// <summary>
    /// Combined with modAccuracy and scanAMT in GetAccuracy, and the sum is clamped to 0..100.
    /// </summary>
    public int baseAccuracy = 60;
    public bool isScanned;
    public float scanTime = 10;

    public float scanTImeOG = 10;
    /// <summary>
    /// Where the ship sat when the current rattle began. Each rattle tick snaps the ship back here
    /// before adding a new random offset.
    /// </summary>
    private Vector2 originalPosition = new Vector2(0, 0);

    //Energy
    public int energyMax = 0;

    public int currentEnergy = 0;
    public int engineEnergy;
    public int systemEnergy;
    public int systemEnergyInUse;
    public int prevSystemEnergy = 0;
    /// <summary>
    /// The weapon power budget that updateGuns shares out across the gun slots.
    /// </summary>
    public int weaponEnergy;
    /// <summary>
    /// Compared with weaponEnergy to decide whether updateGuns shares out power again. removeGun
    /// and addGunToShip set it to 999 to force that redistribution.
    /// </summary>
    public int prevWeaponEnergy = 0;

    public bool onPlanet = false;

    //Locations
    private float oxygen;

    public string shipSaveName;
    public string description;

    public string statstring;

    //Destruction
    private Dictionary<string, Vector2> destructionGraphics;

    /// <summary>
    /// Counts down by one on each call to runnDestroyedShipGraphics. While it is positive, random
    /// fires, leaks and explosions are added. At zero the hull is swapped for the destruction
    /// graphics.
    /// </summary>
    private float initialDestruction = 50f;

    //Generation
    private bool generatedGraphics = false;

    //Conditions
    private List<ShipConditions> conditions = null;

    //Crewmen
    public List<Crewmen> actors;

    public float addX = 0.0f;
    /// <summary>
    /// Stays null until a door object is found in the map, so callers check for null before use.
    /// </summary>
    private List<ShipDoor> doors = null;
    /// <summary>
    /// Stays null until an elevator object is found in the map. hasElevator treats null and empty
    /// alike.
    /// </summary>
    private List<ShipElevator> elevators = null;
    public string race = "human";
    public bool showCrewOnDeath = false;

    //Stuff
    protected int maxGunSlots = 0;

    /// <summary>
    /// Six fixed slots, created in generation or in addGunToShip. An empty slot is null, and
    /// maxGunSlots, not the array length, limits how many slots count as usable.
    /// </summary>
    private ShipGun[] guns;
    /// <summary>
    /// Built from the map's room objects. Each room's roomNo equals its index here, which
    /// getSpecificRoom relies on.
    /// </summary>
    private List<CRShipRoom> rooms = null;
    public List<CRDebris> debris;
    private List<Stations> stations;
    /// <summary>
    /// 99 acts as "no selection" as long as there are fewer than 100 stations, because
    /// getSelectedStation returns null for any index past the end.
    /// </summary>
    public int currentSelectedStation = 99;
    public bool beingScanned = false;
    public bool stationDamaged = false;

    /// <summary>
    /// Each entry is a two-element array: the item string followed by its hover text.
    /// </summary>
    private List<string[]> lootList;
    public float modAccuracy = 0.0f;

    public List<ShipFire> fires;
    public List<HullLeak> leaks;
    /// <summary>
    /// Number of rattle ticks left. Zero together with isBeingRattled false means the ship is at
    /// rest.
    /// </summary>
    private int rattleAmount = 0;
    public bool isBeingRattled = false;
    /// <summary>
    /// Strength of the current rattle, used both to pick the tick count and the offset size.
    /// </summary>
    private float rattlePower = 0;

    public bool isEnemy = false;
    public bool dead = false;
    public bool statDead = false;
    public bool pleaseRemove = false;
    /// <summary>
    /// Seconds left before runnDestroyedShipGraphics spawns the next effect.
    /// </summary>
    private float destructCooldown = 0f;
    /// <summary>
    /// Sprites built from the destructionGraphics dictionary when the ship is destroyed. It stays
    /// null until then, which marks the destruction step as not yet done.
    /// </summary>
    private List<DestructionGraphic> destructionGraphicss;
    public int size;
    public FLabel alertLabel = null;
    public int debrisAmount = 0;
    public bool hasTarget = false;
    public bool removedAGun = false;
    public string id = "";
    /// <summary>
    /// Tile edge length from TMXMap. The grid and collision maths below write the same size as a
    /// literal 16.
    /// </summary>
    public const int tileSize = TMXMap.tileSize;
    public TMXMap map;
    public TMXLayer obstacles;
    public TMXLayer hiddenWalls;
    public TMXLayer background;
    public bool hasFood = false;
    public bool hasMedical = false;
    public bool hasSleep = false;
    public bool hasEntertainment = false;
    public bool hasTactical = false;
    public bool hasNavigation = false;
    public bool hasEngineering = false;
    public bool hasScanner = false;

    public float navAMT = 0;
    public float tactAMT = 0;
    public float engAMT = 0;
    public float scanAMT = 0;

    /// <summary>
    /// Subtracted from the travel speed in GetTravelSpeed, with the result floored at zero.
    /// </summary>
    public float navNeg = 0;

    /// <summary>
    /// Only stations, trail and engineeffects are created here. Conditions, doors, elevators,
    /// rooms, fires, leaks and loot stay null until first used or generated.
    /// </summary>
    public Ship()
    {
        //Containers
        stations = new List<Stations>();
        trail = new List<CRobject>();
        this.engineeffects = new List<ShipEngineEffect>();
    }

    /// <summary>
    /// Detaches the matching station's children and the station itself from the display tree, then
    /// drops it from the list.
    /// </summary>
    public void RemoveStation(Stations station)
    {
        for (int i = 0; i < stations.Count; i++)
        {
            if (stations[i] == station)
            {
                this.stations[i].RemoveAllChildren();
                this.stations[i].RemoveFromContainer();
                stations.Remove(stations[i]);
            }
        }
    }

    /// <summary>
    /// Unlike RemoveStation, this only removes the list entry and leaves the station attached to
    /// its container.
    /// </summary>
    public void RemoveStationFromlist(Stations station)
    {
        for (int i = 0; i < stations.Count; i++)
        {
            if (stations[i] == station)
            {
                stations.Remove(stations[i]);
            }
        }
    }

    /// <summary>
    /// Sums powerCost over stations that are undamaged, powered and in use. For example, three
    /// stations costing 2, 3 and 4, with the 4 damaged, give 5. An empty list gives 0.
    /// </summary>
    public int CalculatePowerUsed()
    {
        int t = 0;
        foreach (Stations s in stations)
        {
            if (!s.isDamaged() && s.isPowered() && s.inUse)
            {
                t += s.powerCost;
            }
        }
        return t;
    }

    public void removeAlert()
    {
        if (alertLabel != null)
        {
            alertLabel.RemoveFromContainer();
            alertLabel = null;
        }
    }

    /// <summary>
    /// Speed needs a navigation station and some engine energy. The base is topSpeed / 10 per
    /// energy point, plus 0.001 per navAMT, minus navNeg, floored at 0. For example, topSpeed 5,
    /// engineEnergy 4, navAMT 100 and navNeg 0.5 give 2 + 0.1 - 0.5 = 1.6.
    /// </summary>
    public float GetTravelSpeed()
    {
        if (!hasNavigation)
        {
            return 0;
        }
        float value = (topSpeed / 10 * engineEnergy);
        value += (navAMT * 0.001f);
        // This check comes after the navAMT bonus is added, so zero engine energy returns 0 even
        // when the navigation bonus alone would be positive.
        if (engineEnergy == 0)
        {
            return 0;
        }
        else
        {
            if (value - navNeg > 0)
            {
                return (value - navNeg);
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// Produces display lines: name, shields, armor, speed shown as topSpeed minus 0.1, and a count
    /// of non-null slots among the six gun slots.
    /// </summary>
    public List<string> GetBaseDetails()
    {
        List<string> dets = new List<string>();
        dets.Add(shipName);
        dets.Add("Shields: " + shields);
        dets.Add("Armor: " + armor);
        dets.Add("speed: " + (topSpeed - 0.1f));
        int gunz = 0;
        if (guns != null)
        {
            for (int i = 0; i < 6; i++)
            {
                if (guns[i] != null)
                {
                    gunz += 1;
                }
            }
        }
        dets.Add("Guns: " + gunz);
        return dets;
    }

    /// <summary>
    /// Clamps the sum to 0..100. For example, 60 + (-10) + 5 = 55 is returned as is, while 60 + 30
    /// + 20 = 110 becomes 100.
    /// </summary>
    public float GetAccuracy()
    {
        if (baseAccuracy + modAccuracy + scanAMT < 0)
        {
            return 0;
        }
        else if (baseAccuracy + modAccuracy + scanAMT > 100)
        {
            return 100;
        }
        else
        {
            return (baseAccuracy + modAccuracy + scanAMT);
        }
    }

    /// <summary>
    /// Meant to run every frame. It creates the red warning label on first use, then fades it by
    /// 0.005 * modspeed * deltaTime per call and snaps it back to full alpha when it reaches zero,
    /// giving a repeating fade. removeAlert detaches it.
    /// </summary>
    public void runAlert()
    {
        if (alertLabel == null)
        {
            alertLabel = new FLabel("emulogic", "HOSTILE!\n\n\n\n\nUNSCANNED");
            AddChild(alertLabel);
            alertLabel.sortZ = 10;
            alertLabel.color = Color.red;
        }
        alertLabel.alpha -= 0.005f * SettingsManager.modspeed * Time.deltaTime;
        if (alertLabel.alpha <= 0)
        {
            alertLabel.alpha = 1;
        }
    }

    public List<CRDebris> getDebris()
    {
        return debris;
    }

    //Stations
    public Stations getSelectedStation()
    {
        // Any index at or past the list end, including the default 99, returns null.
        if (currentSelectedStation <= stations.Count - 1)
        {
            return stations[currentSelectedStation];
        }
        return null;
    }

    public int getIndexOfStation(Stations station)
    {
        return stations.IndexOf(station);
    }

    /// <summary>
    /// Targets stations whose position lies inside the room's bounding box. Range(0, 100) &lt; 90
    /// holds for 90 of the 100 possible values, so each such station has a 90% chance of being
    /// damaged.
    /// </summary>
    public void damageAllStationsINRooms(CRShipRoom room)
    {
        foreach (Stations station in stations)
        {
            if (room.boundingBox().Contains(station.GetPosition()))
            {
                if (UnityEngine.Random.Range(0, 100) < 90)
                {
                    station.damageStation();
                }
            }
        }
    }

    //Conditions
    public void FInishAllShipConditions()
    {
        // Marks every condition done and complete without removing it from the list.
        if (this.conditions != null)
        {
            for (int i = 0; i < this.conditions.Count; i++)
            {
                this.conditions[i].done = true;
                this.conditions[i].complete = true;
            }
        }
    }

    /// <summary>
    /// Creates the list on demand, so callers always get a non-null list.
    /// </summary>
    public List<ShipConditions> getAllShipConditions()
    {
        if (this.conditions == null)
        {
            this.conditions = new List<ShipConditions>();
        }
        return this.conditions;
    }

    /// <summary>
    /// Only hides the effects; they stay attached and are shown again only if something sets
    /// isVisible.
    /// </summary>
    public void HideEngineEffect()
    {
        if (this.engineeffects != null)
        {
            for (int i = 0; i < engineeffects.Count; i++)
            {
                engineeffects[i].isVisible = false;
            }
        }
    }

    public List<ShipEngineEffect> GetTrail()
    {
        return engineeffects;
    }

    /// <summary>
    /// The flame strength is engineEnergy * 10 / 100, so 7 energy gives 0.7, and an amt of 0 or
    /// less zeroes it. The trail target is Ceiling(amt), so 2.3 asks for 3 sprites, and an amt
    /// above 100 is treated as 0. The trail moves toward the target by at most one sprite each time
    /// trailcounter expires.
    /// </summary>
    public void RunEngineGraphics(float amt)
    {
        float engineEnergyPercent;
        engineEnergyPercent = ((float)engineEnergy * 10) / 100f;

        if (amt <= 0)
        {
            engineEnergyPercent = 0;
        }
        if (amt > 100)
        {
            amt = 0;
        }
        for (int i = 0; i < engineeffects.Count; i++)
        {
            engineeffects[i].update(engineEnergyPercent);
        }

        int newTrailCount = (int)Mathf.Ceil(amt);

        if (newTrailCount != trail.Count)
        {
            trailcounter -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
            if (trailcounter <= 0)
            {
                trailcounter = 0.5f;
                // New trail sprites start at the ship's base sprite offset and sit behind it.
                // Shrinking removes the oldest sprite, at index 0.
                if (newTrailCount > trail.Count)
                {
                    CRobject later = new CRobject();
                    later.setSprite(getSpriteString());
                    this.AddChild(later);
                    later.x = adjX;
                    later.y = adjY;
                    later.MoveToBack();
                    later.sortZ = 0;
                    trail.Add(later);
                }
                else if (newTrailCount < trail.Count)
                {
                    trail[0].RemoveAllChildren();
                    trail[0].RemoveFromContainer();
                    trail.RemoveAt(0);
                }
            }
        }

        if (trail.Count > 0)
        {
            for (int i = 0; i < trail.Count; i++)
            {
                // When another ship is on screen, the first trail sprite is hidden and trail
                // positioning stops for this call.
                if (ShipManager.getCurrentlyVisibleShip() != this)
                {
                    if (trail[i].isVisible)
                    {
                        trail[i].isVisible = (false);
                    }
                    return;
                }
                // Later sprites are fainter and further out. With three sprites, the alphas are
                // 0.06, 0.04 and 0.02 at x offsets of 8, 16 and 24 from adjX.
                trail[i].alpha = ((float)(trail.Count - i) * 0.02f);
                trail[i].x = (this.adjX + ((i + 1) * 8));
            }
        }
    }

    public bool hasElevator()
    {
        if (elevators != null && elevators.Count > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the position of a randomly picked obstacle tile. The obstacle layer must contain at
    /// least one tile.
    /// </summary>
    public Vector2 getRandomObstacleSpot()
    {
        int count = obstacles.tiles.Count;
        int ok = UnityEngine.Random.Range(0, count - 1);

        return new Vector2(obstacles.tiles[ok].x, obstacles.tiles[ok].y);
    }

    /// <summary>
    /// Conditions are unique by name. If a condition of that name exists, only its cooldown is
    /// raised to the larger of the two and the new object is discarded. For example, an existing 3
    /// with a new 5 becomes 5, and a new 2 changes nothing.
    /// </summary>
    public void addShipConditionToShip(ShipConditions condition)
    {
        if (conditions == null)
        {
            this.conditions = new List<ShipConditions>();
        }
        else
        {
            //CHek if we already have this condition
            foreach (ShipConditions s in conditions)
            {
                if (s.name == condition.name)
                {
                    if (s.cooldown < condition.cooldown)
                    {
                        s.cooldown = condition.cooldown;
                    }
                    return;
                }
            }
        }
        this.conditions.Add(condition);
    }

    /// <summary>
    /// Copies the fields into a fresh object so this ship's condition state is separate from the
    /// source's. complete restarts as false, and an empty hover text falls back to the name. The
    /// copy then goes through the same duplicate-name rule.
    /// </summary>
    public void CloneConditionToShip(ShipConditions condition)
    {
        ShipConditions newCondition = new ShipConditions();
        newCondition.isEMP = condition.isEMP;
        newCondition.isHidden = condition.isHidden;
        newCondition.isDot = condition.isDot;
        newCondition.isSlow = condition.isSlow;
        newCondition.isEwar = condition.isEwar;
        newCondition.cooldown = condition.cooldown;
        newCondition.amount = condition.amount;
        newCondition.isFlip = condition.isFlip;
        newCondition.previousShipStat = condition.previousShipStat;
        newCondition.complete = false;
        newCondition.name = condition.name;
        if (condition.hoverInfo == null || condition.hoverInfo == "")
        {
            newCondition.hoverInfo = newCondition.name;
        }
        else
        {
            newCondition.hoverInfo = condition.hoverInfo;
        }
        newCondition.isSpeed = condition.isSpeed;
        newCondition.isKillSwitch = condition.isKillSwitch;
        newCondition.imageString = condition.imageString;
        addShipConditionToShip(newCondition);
    }

    /// <summary>
    /// Does nothing while the tutorial is unfinished and at level 7 or below. Only the first
    /// undamaged station whose box holds the fire is considered, and the method returns after that
    /// roll whether or not damage happened.
    /// </summary>
    public void checkFireForDamageStation(ShipFire fire)
    {
        if (!TutorialManager.TutorialComplete())
        {
            if (TutorialManager.TutorialLevel() <= 7)
            {
                return;
            }
        }
        Vector2 firepos = new Vector2(fire.x, fire.y);
        for (int i = 0; i < stations.Count; i++)
        {
            if (!stations[i].isDamaged())
            {
                if (stations[i].boundingBox().Contains(firepos))
                {
                    // The roll grows with the fire's age. With activetime 0, only a roll of 99
                    // passes (1%); with activetime 50, rolls 50..99 pass (50%).
                    if (UnityEngine.Random.Range(0, 100) + fire.activetime > 99)
                    {
                        stations[i].damageStation();
                        FXObject metalsxplode = new FXObject();
                        metalsxplode.callmetalxplodeSPACE();
                        stations[i].AddChild(metalsxplode);
                        SpecialFX.runSpecialEffect(metalsxplode);
                    }
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Picks a random background tile in the room that has no fire on it, has no door over the tile
    /// below, and stands on an obstacle tile below. It then plays the effects, places the fire at
    /// sortZ 4 on the map, and tags it with the room it falls in.
    /// </summary>
    public void addFireToRoom(CRShipRoom room)
    {
        if (fires == null)
        {
            fires = new List<ShipFire>();
        }

        //Get everywhere in the room and find an empty spot.
        List<TMXTile> bgTiles = background.tiles;
        List<TMXTile> obstacleTiles = obstacles.tiles;
        List<Vector2> possibleSpots = new List<Vector2>();
        for (int i = 0; i < bgTiles.Count; i++)
        {
            //check for doors
            //check if there's already a fire in this room.
            //check for obstacles

            Vector2 tpos = new Vector2(bgTiles[i].x, bgTiles[i].y);
            // One 16-pixel tile below the candidate. This is the floor cell that must be an
            // obstacle and must not be a door.
            Vector2 obstacleTPos = new Vector2(tpos.x, tpos.y - 16);
            bool isOK = false;
            //Check if it is within the room.
            if (room.boundingBox().Contains(tpos))
            {
                isOK = true;

                //Check for fires.

                if (isOK)
                {
                    for (int f = 0; f < fires.Count; f++)
                    {
                        if (f != i)
                        {
                            if (fires[f].boundingBox().Contains(tpos))
                            {
                                //There's a fire here. Cancel.
                                isOK = false;
                            }
                        }
                    }
                }
            }

            //Check for doors.
            if (isOK)
            {
                if (doors != null)
                {
                    if (doors.Count > 0)
                    {
                        foreach (ShipDoor d in doors)
                        {
                            if (d.boundingBox().Contains(obstacleTPos))
                            {
                                isOK = false;
                            }
                        }
                    }
                }
            }

            if (isOK)
            {
                // isOK is cleared here and only set again if an obstacle tile is found directly
                // below, so a floating spot is rejected.
                isOK = false;
                //Check for obstacles
                foreach (TMXTile t in obstacleTiles)
                {
                    if (!isOK)
                    {
                        if (t.boundingBox().Contains(obstacleTPos))
                        {
                            isOK = true;
                        }
                    }
                }

                if (isOK)
                {
                    possibleSpots.Add(tpos);
                }
            }
        }

        //We've exited the loo
        if (possibleSpots.Count > 0)
        {
            // Captured before adding so the danger sound plays only when this is the first fire on
            // the ship.
            int preCount = fires.Count;
            CRSoundManager.playSoundEffect("hullleak");
            int ok = UnityEngine.Random.Range(0, possibleSpots.Count);
            Vector2 spot = possibleSpots[ok];
            FXObject explode = new FXObject();
            explode.callSmallMissleExplodeSPACE();
            explode.x = spot.x;
            explode.y = spot.y;
            this.map.AddChild(explode);
            SpecialFX.runSpecialEffect(explode);
            ShipFire fire = new ShipFire();
            fire.x = spot.x;
            fire.y = spot.y;
            map.AddChild(fire);
            fire.sortZ = 4;
            fires.Add(fire);
            //Add roomno
            foreach (CRShipRoom r in rooms)
            {
                if (r.boundingBox().Contains(fire.GetPosition()))
                {
                    fire.roomno = r.roomNo;
                }
            }
            if (preCount <= 0)
            {
                CRSoundManager.playSoundEffect("status_danger");
            }
        }
    }

    /// <summary>
    /// Chooses a random floor tile in the room that is not under an existing leak, registers the
    /// leak with the room, places it at sortZ 5, and adds hull-blast effects and a rattle. The
    /// danger sound plays only for the first leak.
    /// </summary>
    public void addHullLeakToRoom(CRShipRoom room)
    {
        if (leaks == null)
        {
            leaks = new List<HullLeak>();
        }

        //Get everywhere in the room and find an empty spot.
        List<TMXTile> bgTiles = background.tiles;

        //get an empty spot in room
        List<Vector2> possibleSpots = new List<Vector2>();
        for (int i = 0; i < bgTiles.Count; i++)
        {
            Vector2 tpos = new Vector2(bgTiles[i].x, bgTiles[i].y);
            //on the floor, as a fire is, where the crew can reach it
            if (room.boundingBox().Contains(tpos) && obstacles.tiles.Exists(t => t.boundingBox().Contains(new Vector2(tpos.x, tpos.y - 16))))
            {
                bool isOK = true;

                for (int l = 0; l < leaks.Count; l++)
                {
                    if (l != i)
                    {
                        if (leaks[l].boundingBox().Contains(tpos))
                        {
                            isOK = false;
                        }
                    }
                }

                if (isOK)
                {
                    possibleSpots.Add(tpos);
                }
            }
        }

        //We've exited the loo
        if (possibleSpots.Count > 0)
        {
            int preCount = leaks.Count;
            CRSoundManager.playSoundEffect("hullleak");
            int ok = UnityEngine.Random.Range(0, possibleSpots.Count);
            Vector2 spot = possibleSpots[ok];

            //Add the potential 
            room.addHulLeak();
            HullLeak leak = new HullLeak();

            //Add the leak
            leaks.Add(leak);

            //Position the leak
            map.AddChild(leak);
            leak.x = spot.x;
            leak.y = spot.y;
            leak.sortZ = 5;
            leak.roomNo = room.roomNo;

            //Blast on hull
            FXObject hullblast = new FXObject();
            hullblast.x = spot.x;
            hullblast.y = spot.y;
            hullblast.callmetalxplodeSPACE();
            map.AddChild(hullblast);
            SpecialFX.runSpecialEffect(hullblast);
            SpecialFX.generateExplosions(spot, map, 1, 8);
            // Power 5 becomes rattlePower 12.5. Since that is 5 or more, rattleShip runs 12 ticks
            // of 2.5-pixel jolts.
            setAndRattleShip(5);

            // A leak under any station's bounding box is flagged as obscured.
            foreach (Stations station in stations)
            {
                if (station.boundingBox().Contains(spot))
                {
                    leak.isObscured = true;
                }
            }
            if (preCount <= 0)
            {
                CRSoundManager.playSoundEffect("status_danger");
            }
        }
    }

    public void addItemToLootList(string item, string hoverInfo)
    {
        if (lootList == null)
        {
            lootList = new List<string[]>();
        }

        string[] itemString = new string[2];
        itemString[0] = item;
        itemString[1] = hoverInfo;

        lootList.Add(itemString);
    }

    /// <summary>
    /// Requires an earlier addItemToLootList call, since that is where the list is created. With
    /// chance 30, rolls 0..30 succeed (31 of 100). A success removes and returns one random entry;
    /// otherwise two empty strings are returned.
    /// </summary>
    public string[] getItemFromLootList(float chance)
    {
        string[] retStr = new string[2];
        retStr[0] = "";
        retStr[1] = "";

        if (lootList.Count > 0)
        {
            if (UnityEngine.Random.Range(0, 100) <= chance)
            {
                int ok = UnityEngine.Random.Range(0, lootList.Count);
                retStr = lootList[ok];
                lootList.RemoveAt(ok);
            }
        }
        return retStr;
    }

    /// <summary>
    /// The first gate passes for rolls 0..25 (26%). Inside it, rolls 71..99 (29 of 100) yield a
    /// random station's item as save name plus display name, and the rest yield repair plates. A
    /// ship with no stations, or a failed gate, returns empty strings.
    /// </summary>
    public string[] getItemFromWreckedShip()
    {
        if (UnityEngine.Random.Range(0, 100) <= 25)
        {
            if (UnityEngine.Random.Range(0, 100) > 70)
            {
                if (stations.Count > 0)
                {
                    int ok = UnityEngine.Random.Range(0, stations.Count);
                    CRInventoryItem i = MasterItemGenerator.GenerateInventoryItemByString(stations[ok].inventoryItemString);
                    string[] ret = new string[] { "", "" };
                    ret[0] = i.saveName;
                    ret[1] = i.itemName;
                    return ret;
                }
            }
            else
            {
                return new[] { "armorplates", "Repair Plates" };
            }
        }
        return new[] { "", "" };
    }

    /// <summary>
    /// Needs at least one room. rooms exists only when the map has room objects.
    /// </summary>
    public CRShipRoom getRandomRoom()
    {
        int ok = UnityEngine.Random.Range(0, rooms.Count);
        return rooms[ok];
    }

    public Vector2 getRandomSpotOnShip()
    {
        int ok = UnityEngine.Random.Range(0, background.tiles.Count);
        return new Vector2(background.tiles[ok].x, background.tiles[ok].y);
    }

    /// <summary>
    /// Unlike addFireToRoom, the spot is any background tile, with no room, floor, door or
    /// existing-fire checks.
    /// </summary>
    public void addFiresToRandomRoom()
    {
        Vector2 spot = getRandomSpotOnShip();
        FXObject explode = new FXObject();
        explode.callSmallMissleExplodeSPACE();
        explode.x = spot.x;
        explode.y = spot.y;
        SpecialFX.runSpecialEffect(explode);
        ShipFire fire = new ShipFire();
        fire.x = spot.x;
        fire.y = spot.y;
        map.AddChild(fire);
        fire.sortZ = 4;
        if (fires == null)
        {
            fires = new List<ShipFire>();
        }

        foreach (CRShipRoom r in rooms)
        {
            if (r.boundingBox().Contains(fire.GetPosition()))
            {
                fire.roomno = r.roomNo;
            }
        }

        fires.Add(fire);
    }

    /// <summary>
    /// Ignored while the ship is moving on or off screen, or when the power is 0 or less. Otherwise
    /// the power is scaled by 2.5 and the first rattle tick runs at once.
    /// </summary>
    public void setAndRattleShip(float power)
    {
        if (goOffLeft || goOffRight || goLeft || goRight)
        {
            return;
        }
        else
        {
            if (power > 0)
            {
                rattlePower = power * 2.5f;
                rattleShip();
            }
        }
    }

    /// <summary>
    /// Each call is one tick, so it must be called every frame until rattleAmount reaches zero. A
    /// new rattle only starts when none is running.
    /// </summary>
    public void rattleShip()
    {
        if (!isBeingRattled)
        {
            if (rattleAmount == 0)
            {
                isBeingRattled = true;
                originalPosition = new Vector2(x, y);
                // Under 5, the cast happens before multiplying: power 2.5 gives (int)2.5 * 3 = 6
                // ticks and a strength raised to 4.5. From 5 up, the tick count is the integer
                // power, so 12.5 gives 12.
                if (rattlePower < 5)
                {
                    rattleAmount = (int)rattlePower * 3;
                    rattlePower += 2;
                    if (rattleAmount == 0)
                    {
                        rattleAmount = 1;
                    }
                }
                else
                {
                    rattleAmount = (int)rattlePower;
                }
                // Caps long rattles. For example, power 30 scaled to 75, or 100 scaled to 250,
                // gives 20 ticks.
                if (rattlePower >= 50)
                {
                    rattleAmount = 20;
                }
            }
        }

        if (isBeingRattled)
        {
            if (this.x != this.originalPosition.x)
            {
                this.x = this.originalPosition.x;
            }
            if (this.y != this.originalPosition.y)
            {
                this.y = this.originalPosition.y;
            }

            // Offset size is power / 5, capped at 10 pixels. Rolls 6..9 (40%) flip it negative,
            // and a second roll sends it along x 40% of the time and y 60%.
            float tagnitude = rattlePower / 5;
            if (tagnitude > 10)
            {
                tagnitude = 10;
            }

            if (UnityEngine.Random.Range(0, 10) > 5)
            {
                tagnitude = tagnitude * -1;
            }
            if (UnityEngine.Random.Range(0, 10) > 5)
            {
                this.x += tagnitude;
            }
            else
            {
                this.y += tagnitude;
            }
            rattleAmount -= 1;
            // At the end, the ship returns to the saved position, floored to whole pixels, and all
            // rattle state is reset.
            if (rattleAmount == 0)
            {
                isBeingRattled = false;
                x = originalPosition.x;
                y = originalPosition.y;
                rattleAmount = 0;
                rattlePower = 0;
                this.x = Mathf.Floor(this.x);
                this.y = Mathf.Floor(this.y);
            }
        }
    }

    /// <summary>
    /// Only records the station and sets up its outline; it does not attach it to the map.
    /// actuallyGenerateTheShip attaches every listed station, so use this before generation.
    /// </summary>
    public void addStationToList(Stations station)
    {
        if (stations == null)
        {
            stations = new List<Stations>();
        }
        stations.Add(station);
        station.sortZ = (0);
        station.setupOutline();
    }

    public List<ShipFire> getFires()
    {
        return fires;
    }

    /// <summary>
    /// Returns the first station with that id, or null.
    /// </summary>
    public Stations GetStationById(string id)
    {
        foreach (Stations station in this.stations)
        {
            if (station.id == id)
            {
                return station;
            }
        }
        return null;
    }

    public List<HullLeak> getLeaks()
    {
        return leaks;
    }

    public List<Stations> getAllStations()
    {
        return stations;
    }

    /// <summary>
    /// Drives station placement under the mouse. The station snaps to the background tile holding
    /// its lower-left point and turns red if it overlaps a wall, a door or another station's
    /// centre; intersectsWall records any such conflict.
    /// </summary>
    public void alignStationToTilesandCheckintersect(Stations station)
    {
        Vector2 mousepos = map.GetLocalMousePosition();
        station.x = mousepos.x;
        station.y = mousepos.y;
        Vector2 foundPosition = new Vector2(0, 0);
        station.foundSpot = false;
        bool found = false;
        foreach (TMXTile tile in background.tiles)
        {
            Vector2 sCalc = new Vector2(mousepos.x - station.width / 2, mousepos.y - station.height / 2);
            Rect tileRect = new Rect(tile.x - tile.width / 2, tile.y - tile.height / 2, tile.width, tile.height);
            if (tileRect.Contains(sCalc))
            {
                //This is the tile we're aligning to.
                foundPosition = new Vector2(tile.x - tile.width / 2 + station.width / 2, tile.y - tile.height / 2 + station.height / 2);
                found = true;
            }
        }

        //set station to closest tile
        if (found)
        {
            station.x = foundPosition.x;
            station.y = foundPosition.y;
            station.foundSpot = true;
        }

        station.intersectsWall = false;
        //Next set to red if the station intersects a wall.
        foreach (TMXTile t in obstacles.tiles)
        {
            // Each obstacle rectangle is shrunk by 2 pixels per side, so a station merely touching
            // a wall edge does not count.
            Rect tileRect = new Rect(t.x - t.width / 2 + 2, t.y - t.height / 2 + 2, t.width - 4, t.height - 4);
            if (RXRectExtensions.CheckIntersect(station.boundingBox(), tileRect))
            {
                t.setColor(Color.red);
                station.intersectsWall = true;
                station.setColor(Color.red);
            }
            else
            {
                if (t.currentColor() != Color.white)
                {
                    t.setColor(Color.white);
                }
            }
        }
        Vector2 stationposss = new Vector2(station.x, station.y);

        //Check for doors
        if (doors != null)
        {
            if (getDoors().Count > 0)
            {
                for (int i = 0; i < doors.Count; i++)
                {
                    if (doors[i].boundingBox().Contains(stationposss))
                    {
                        station.setColor(Color.red);
                        station.intersectsWall = true;
                    }
                }
            }
        }

        // Here the test is each other station's centre lying inside this station's box, not a full
        // rectangle overlap.
        for (int i = 0; i < stations.Count; i++)
        {
            Vector2 s = new Vector2(stations[i].x, stations[i].y);
            if (station.boundingBox().Contains(s))
            {
                stations[i].setColor(Color.red);
                station.intersectsWall = true;
                station.setColor(Color.red);
            }
            else
            {
                if (stations[i].currentColor() != Color.white)
                {
                    stations[i].setColor(Color.white);
                }
            }
        }

        // Only when no conflict was found does the station return to white.
        if (!station.intersectsWall)
        {
            if (station.currentColor() != Color.white)
            {
                station.setColor(Color.white);
            }
        }
    }

    /// <summary>
    /// Centres the map around the origin. For example, mapWidth 320, width 240 and addX 0 give x =
    /// -(160 + 20) = -180; mapHeight 200 gives y = -100. Both are floored to whole pixels, and the
    /// result becomes both desired and start position.
    /// </summary>
    public void PositionIt()
    {
        //Init the map so that it is centered
        x = -(map.mapWidth / 2f + (this.width / 12) - this.addX);
        y = -(map.mapHeight / 2f);
        x = Mathf.Floor(x);
        y = Mathf.Floor(y);
        desiredPosition = GetPosition();
        startPosition = GetPosition();
    }

    /// <summary>
    /// Order matters here. The map must load before PositionIt reads its size, the layers must be
    /// found before doors and elevators search background tiles, and rooms must exist before
    /// restored fires and leaks are given room numbers.
    /// </summary>
    public void actuallyGenerateTheShip()
    {
        sortZ = 5;
        setSprite(spriteName);
        map = new TMXMap();
        if (atlastString != null && atlastString != "" && AtlasLoader.HasAtlas(atlastString) == 9999)
        {
            AtlasLoader.LoadAnAtlas(baseString, atlastString);
        }
        map.LoadMapFileOriginal(tileSetPath, tilesetToUse);
        PositionIt();
        AddChild(map);

        map.shouldSortByZ = true;
        map.sortZ = 1;

        foreach (TMXLayer l in map.Layers)
        {
            // Layers are picked by name. The hidden layer is kept for reference but not drawn.
            if (l.name == "obstacles")
            {
                obstacles = l;
            }
            if (l.name == "background")
            {
                background = l;
            }
            if (l.name == "hidden")
            {
                l.isVisible = false;
                hiddenWalls = l;
            }
        }

        //Adjust Gun Mounts, Engines and the background if they exist.
        if (this.guns == null)
        {
            this.guns = new ShipGun[6];
        }

        //Hackity hack
        this.manuallyMoveBaseSpriteInContainer(adjX, adjY);

        // Armor and shields above their originals are brought down to them; lower values are left
        // as they are.
        if (this.armor > this.armorOrig)
        {
            this.armor = armorOrig;
        }

        if (this.shields > this.shieldOrig)
        {
            this.shields = shieldOrig;
        }

        //Add Stations
        if (this.stations.Count > 0)
        {
            for (int i = 0; i < this.stations.Count; i++)
            {
                map.AddChild(stations[i]);
                stations[i].sortZ = (0.1f);
            }
        }

        // Must come after the layer lookup, because door and elevator placement search the
        // background tiles.
        generateGameObjects();

        //Generate any hull leaks
        if (this.leaks == null)
        {
            this.leaks = new List<HullLeak>();
        }
        else
        {
            // Leaks and fires already in the lists are treated as restored state and attached
            // without being added to the lists again.
            foreach (HullLeak hl in leaks)
            {
                addASavedLeakToRoom(hl);
            }
        }

        //generate any fires.
        if (this.fires == null)
        {
            this.fires = new List<ShipFire>();
        }
        else
        {
            foreach (ShipFire f in fires)
            {
                addASavedFireToShip(f);
            }
        }

        if (shipSaveName == "tutorial")
        {
            // The tutorial ship gets a red tint: red raised by 0.2 and green and blue lowered by
            // 0.1.
            setColor(new Color(currentColor().r + 0.2f, currentColor().g - .1f, currentColor().b - .1f));
        }

        //Only add 1 shields sprite and update its height / width / position on shield changes.
        shieldsprite = new FSprite(getSpriteString());
        // Slightly larger solid-coloured outline behind nothing: sortZ 10 and front-most, but
        // invisible until something raises its alpha.
        shieldsprite.scale = 1.15f;
        shieldsprite.shader = FShader.SolidColored;
        shieldsprite.color = RXColors.HexToColor(RXColors.DBwhite());
        this.AddChild(shieldsprite);
        shieldsprite.MoveToFront();
        shieldsprite.sortZ = 10;
        shieldsprite.alpha = 0;
        shieldsprite.x = adjX;
        shieldsprite.y = adjY;

        //Generate engine trails.
        if (engineeffects.Count > 0)
        {
            foreach (ShipEngineEffect v in engineeffects)
            {
                AddChild(v);
                v.MoveToBack();
                // Effects go to the back by default. Those flagged goesInfront move to the front
                // at sortZ 6.
                if (v.goesInfront)
                {
                    v.MoveToFront();
                    v.sortZ = 6;
                }
            }
        }
    }

    /// <summary>
    /// The slot becomes empty and the 999 mismatch makes the next updateGuns share out weapon power
    /// again.
    /// </summary>
    public void removeGun(int i)
    {
        guns[i] = null;
        removedAGun = true;
        this.prevWeaponEnergy = 999;
    }

    /// <summary>
    /// On a power change, energy is handed out in slot order. For example, budget 5 with costs 2,
    /// 4, 1: slot 0 is powered (3 left), slot 1 cannot be paid so the budget drops to 0, and slot 2
    /// stays unpowered. Every gun is then updated on each call.
    /// </summary>
    public void updateGuns()
    {
        bool powerAssesment = false;
        int tempWeapon = 0;
        if (this.prevWeaponEnergy != this.weaponEnergy)
        {
            powerAssesment = true;
            tempWeapon = this.weaponEnergy;
            prevWeaponEnergy = weaponEnergy;
        }
        if (guns != null)
        {
            for (int i = 0; i < guns.Length; i++)
            {
                if (guns[i] != null)
                {
                    if (powerAssesment)
                    {
                        if (guns[i].energyCost <= tempWeapon)
                        {
                            guns[i].isPowered = true;
                            tempWeapon -= guns[i].energyCost;
                        }
                        else
                        {
                            tempWeapon = 0;
                            guns[i].isPowered = false;
                        }
                    }
                    guns[i].update(hasTarget, hasTactical);
                }
            }
        }
    }

    /// <summary>
    /// The slot must be 0..5. Any gun already in the slot is overwritten, and weapon power is
    /// redistributed on the next update.
    /// </summary>
    public void addGunToShip(ShipGun gun, int slot)
    {
        if (guns == null)
        {
            guns = new ShipGun[6];
        }

        removedAGun = true;
        guns[slot] = gun;
        this.prevWeaponEnergy = 999;
    }

    /// <summary>
    /// For example, maxGunSlots 4 with two filled slots returns 2. guns must already exist.
    /// </summary>
    public int getNumberOfFreeGunSpots()
    {
        int ok = maxGunSlots;
        for (int i = 0; i < guns.Length; i++)
        {
            if (guns[i] != null)
            {
                ok -= 1;
            }
        }
        return ok;
    }

    public ShipGun[] getGuns()
    {
        return guns;
    }

    /// <summary>
    /// Unlike addStationToList, this attaches the station to a generated map and gives it a random
    /// id such as name + "42a7". If the station overlaps several rooms, the last one sets roomNo.
    /// </summary>
    public void addStationToShip(Stations station)
    {
        station.id = station.name + UnityEngine.Random.Range(0, 100) + "a" + UnityEngine.Random.Range(0, 100);
        stations.Add(station);
        this.map.AddChild(station);
        station.sortZ = 0.1f;
        foreach (CRShipRoom r in rooms)
        {
            if (station.boundingBox().CheckIntersect(r.boundingBox()))
            {
                station.roomNo = r.roomNo;
            }
        }
    }

    /// <summary>
    /// Map object y is flipped into display space: with mapHeight 320, spot.y 40 becomes 280. Only
    /// the first background tile containing that point gets a door, raised 8 pixels. An object
    /// outside every tile makes no door.
    /// </summary>
    private void generateDoors(TMXobject ob)
    {
        bool isOK = false;
        Vector2 posssss = new Vector2(ob.spot.x, (ob.spot.y * -1) + map.mapHeight);
        for (int i = 0; i < background.tiles.Count; i++)
        {
            if (background.tiles[i].boundingBox().Contains(posssss) && !isOK)
            {
                ShipDoor door = new ShipDoor();
                door.x = background.tiles[i].x;
                door.y = background.tiles[i].y + 8;
                this.map.AddChild(door);
                if (doors == null)
                {
                    doors = new List<ShipDoor>();
                }
                doors.Add(door);
                isOK = true;
            }
        }
    }

    /// <summary>
    /// Object types other than door, room and elevator are ignored. Elevators are tagged with a
    /// room afterwards, so a map with elevators also needs room objects.
    /// </summary>
    private void generateGameObjects()
    {
        foreach (TMXobject o in map.objects)
        {
            if (o.type == "door")
            {
                generateDoors(o);
            }
            else if (o.type == "room")
            {
                generateARoom(o);
            }
            else if (o.type == "elevator")
            {
                generateAnEleveator(o);
            }
        }

        if (elevators != null)
        {
            if (elevators.Count > 0)
            {
                foreach (ShipElevator e in elevators)
                {
                    //Get my room
                    for (int i = 0; i < rooms.Count; i++)
                    {
                        if (rooms[i].boundingBox().Contains(e.GetPosition()))
                        {
                            e.roomNo = rooms[i].roomNo;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The flipped position snaps to a background tile centre and is raised 8 pixels. property1
    /// becomes the elevator's id and property2 its goal id.
    /// </summary>
    private void generateAnEleveator(TMXobject ob)
    {
        if (elevators == null)
        {
            elevators = new List<ShipElevator>();
        }

        float y = (ob.spot.y * -1) + map.mapHeight;

        Vector2 pos = new Vector2(ob.spot.x, y);
        pos = getABGTilePosFromAVector(pos);
        pos.y += 8;

        ShipElevator e = new ShipElevator("elevator_" + ob.name, pos, ob.property2, ob.property1);
        map.AddChild(e);
        e.id = ob.property1;
        e.goalID = ob.property2;
        e.sortZ = 3;
        elevators.Add(e);
    }

    /// <summary>
    /// Gets the a BG tile position from A vector for the lift.
    /// </summary>
    /// <returns>The a BG tile position from A vector.</returns>
    /// <param name="v">V.</param>
    public Vector2 getABGTilePosFromAVector(Vector2 v)
    {
        for (int i = 0; i < background.tiles.Count; i++)
        {
            if (background.tiles[i].boundingBox().Contains(v))
            {
                return background.tiles[i].position();
            }
        }
        return Vector2.zero;
    }

    public List<CRShipRoom> getAllRooms()
    {
        return rooms;
    }

    /// <summary>
    /// Works as a lookup by room number because each roomNo equals its list index.
    /// </summary>
    public CRShipRoom getSpecificRoom(int roomNO)
    {
        if (roomNO >= 0 && roomNO < rooms.Count)
        {
            return rooms[roomNO];
        }
        return null;
    }

    public List<Stations> getCurrentStations()
    {
        return stations;
    }

    /// <summary>
    /// Re-attaches a leak loaded with its own position. Every room whose box intersects it gets
    /// addHulLeak, and the last of those sets roomNo. A station covering the leak's position marks
    /// it obscured.
    /// </summary>
    public void addASavedLeakToRoom(HullLeak leak)
    {
        if (leaks == null)
        {
            leaks = new List<HullLeak>();
        }

        foreach (CRShipRoom r in rooms)
        {
            if (r.boundingBox().CheckIntersect(leak.boundingBox()))
            {
                r.addHulLeak();
                leak.roomNo = (r.roomNo);
            }
        }

        map.AddChild(leak);
        leak.sortZ = 5;

        //Blast on hull
        FXObject hullblast = new FXObject();
        hullblast.callmetalxplodeSPACE();
        map.AddChild(hullblast);
        SpecialFX.runSpecialEffect(hullblast);

        foreach (Stations station in stations)
        {
            if (station.boundingBox().Contains(new Vector2(leak.x, leak.y)))
            {
                leak.isObscured = true;
            }
        }
    }

    /// <summary>
    /// Only attaches the fire to the map and sets its room. It does not add the fire to fires,
    /// since restored fires are already in that list when generation calls this.
    /// </summary>
    public void addASavedFireToShip(ShipFire fire)
    {
        if (fires == null)
        {
            fires = new List<ShipFire>();
        }

        map.AddChild(fire);

        fire.sortZ = 4;
        //Blast on hull
        FXObject hullblast = new FXObject();
        hullblast.callmetalxplodeSPACE();
        hullblast.x = fire.x;
        hullblast.y = fire.y;
        map.AddChild(hullblast);
        SpecialFX.runSpecialEffect(hullblast);
        foreach (CRShipRoom r in rooms)
        {
            if (r.boundingBox().Contains(fire.GetPosition()))
            {
                fire.roomno = r.roomNo;
            }
        }
    }

    //-----------
    //Collision
    //-----------
    /// <summary>
    /// Gets the grid position of an actor. Returns the array.
    /// </summary>
    /// <returns>The actor gridposition.</returns>
    /// <param name="player">Player. The actor</param>
    public int[] getActorGridposition(CRactor player)
    {
        // Columns count from the left and rows from the top. For x 40 and y 100 on a map 320 high,
        // gridX = Floor(32 / 16) = 2 and gridY = Floor((320 - 100 + 24) / 16) = 15.
        int[] ar = new int[2];

        //16 is the tile size
        int gridX = (int)Mathf.Floor((player.desiredPosition.x - (16 / 2)) / 16);
        //Grid Y starts at the bottom for the Tiled map, so we need to start at the top and work down.
        int gridY = (int)Mathf.Floor((this.map.mapHeight - player.desiredPosition.y + (16) + (16 / 2)) / 16);

        ar[0] = gridX;
        ar[1] = gridY;
        return ar;
    }

    /// <summary>
    /// Same conversion as getActorGridposition, applied to an arbitrary point.
    /// </summary>
    public int[] getGridPositionForVector(Vector2 v)
    {
        int[] ar = new int[2];

        //16 is the tile size
        int gridX = (int)Mathf.Floor((v.x - (16 / 2)) / 16);
        //Grid Y starts at the bottom for the Tiled map, so we need to start at the top and work down.
        int gridY = (int)Mathf.Floor((map.mapHeight - v.y + (16) + (16 / 2)) / 16);

        ar[0] = gridX;
        ar[1] = gridY;
        return ar;
    }

    public void checkAndResolveMapCollision(CRactor actor)
    {
        /*
         * The anatomy of an actor:
         _____ _____
        |     |     | 0, 0
        |  .--|--,  | Half the width of my rectangle, plus one tile
        |  |  |  |  | 
        |  '-.|,-'  |
        |-----|-----| 0, 1
        */

        bool foundGround = false;

        // Six cells are checked in columns gx and gx + 1: the actor's own row for ground, one row
        // up for side walls, and two rows up for the ceiling.
        int[] actorgridpos = getActorGridposition(actor);


        //Top left
        int[] xy = { actorgridpos[0], actorgridpos[1] - 2 };
        //Top Right
        int[] xy2 = { actorgridpos[0] + 1, actorgridpos[1] - 2 };
        //Bottom left
        int[] xy3 = { actorgridpos[0], actorgridpos[1] };
        // Bottom Right
        int[] xy4 = { actorgridpos[0] + 1, actorgridpos[1] };
        // Right
        int[] xy5 = { actorgridpos[0] + 1, actorgridpos[1] - 1 };
        //Left
        int[] xy6 = { actorgridpos[0], actorgridpos[1] - 1 };

        // Ground state is recomputed on every call. onCeiling is cleared only while the actor is
        // moving vertically.
        actor.currentTile = null;
        actor.onGround = false;
        if (actor.yspeed != 0)
        {
            actor.onCeiling = false;
        }

        //BOTTOM LEFT---------------
        if (!actor.onLadder)
        {
            if (actor.yspeed <= 0)
            {
                // Each probe checks the cell against tempTiles' bounds first, so actors near the
                // map edge don't index outside the array.
                if (xy3[0] >= 0 && xy3[1] >= 0 && xy3[0] < obstacles.tempTiles.GetLength(0) && xy3[1] < obstacles.tempTiles.GetLength(1))
                {
                    if (obstacles.tempTiles[xy3[0], xy3[1]] != null)
                    {
                        TMXTile t = obstacles.tempTiles[xy3[0], xy3[1]];
                        // The tile must lie within half its width plus 1 pixel of the actor
                        // horizontally. The actor's bottom then rests on the tile top: a tile at y
                        // 100, 16 high, with a 32-high actor, gives y = 100 + 8 + 16 = 124.
                        if (t.x < actor.desiredPosition.x + t.width / 2 + 1 && t.x > actor.desiredPosition.x - t.width / 2 - 1)
                        {
                            actor.desiredPosition.y = t.y + (t.height / 2 + (actor.height) / 2);
                            actor.onGround = true;
                            foundGround = true;
                            actor.currentTile = t;
                            // Actors that defy gravity keep their vertical speed and are nudged up
                            // 2 pixels instead.
                            if (!actor.defiesGravity)
                            {
                                actor.yspeed = 0;
                            }
                            else
                            {
                                actor.desiredPosition.y += 2;
                            }
                        }
                    }
                }
            }
        }

        //BOTTOM RIGHT----------------------------------
        if (!actor.onLadder)
        {
            if (actor.yspeed <= 0)
            {
                if (xy4[0] >= 0 && xy4[1] >= 0 && xy4[0] < obstacles.tempTiles.GetLength(0) && xy4[1] < obstacles.tempTiles.GetLength(1))
                {
                    if (obstacles.tempTiles[xy4[0], xy4[1]] != null)
                    {
                        TMXTile t = obstacles.tempTiles[xy4[0], xy4[1]];
                        if (t.x < actor.desiredPosition.x + t.width / 2 + 1 && t.x > actor.desiredPosition.x - t.width / 2 - 1)
                        {
                            actor.desiredPosition.y = t.y + (t.height / 2 + (actor.height) / 2);
                            actor.onGround = true;
                            actor.currentTile = t;
                            foundGround = true;
                            actor.yspeed = 0;
                        }
                    }
                }
            }
        }
        //RIGHT ---------
        if (xy5[0] >= 0 && xy5[1] >= 0 && xy5[0] < obstacles.tempTiles.GetLength(0) && xy5[1] < obstacles.tempTiles.GetLength(1))
        {
            if (obstacles.tempTiles[xy5[0], xy5[1]] != null)
            {
                TMXTile t = obstacles.tempTiles[xy5[0], xy5[1]];
                // Pushes the actor so its right edge sits 1 pixel left of the wall. A tile at x
                // 100, 16 wide, with a 16-wide actor, gives x = 100 - 16 - 1 = 83.
                if (t.x > actor.desiredPosition.x - t.width / 2 - (actor.width / 2) - 2)
                {
                    actor.desiredPosition.x = t.x - (t.width / 2 + (actor.width / 2)) - 1;
                    actor.AIencounteredwall = true;
                }
            }
        }

        //LEFT -
        if (xy6[0] >= 0 && xy6[1] >= 0 && xy6[0] < obstacles.tempTiles.GetLength(0) && xy6[1] < obstacles.tempTiles.GetLength(1))
        {
            if (obstacles.tempTiles[xy6[0], xy6[1]] != null)
            {
                TMXTile t = obstacles.tempTiles[xy6[0], xy6[1]];
                // A left wall only pushes when the tile is left of the actor's current x and the
                // two boxes really overlap.
                if (t.y > actor.y - actor.height / 2 - 2 && t.x < actor.x)
                {
                    if (RXRectExtensions.CheckIntersect(actor.boundingBox(), t.boundingBox()))
                    {
                        actor.desiredPosition.x = t.x + (t.width / 2 + (actor.width / 2));
                        actor.AIencounteredwall = true;
                    }
                }
            }
        }

        //TOP LEFT----------------------------------------
        if (!actor.onLadder)
        {
            // Ceiling checks run only while the actor is moving up. The head snaps below the tile
            // and vertical speed is halved.
            if (actor.desiredPosition.y > actor.y)
            {
                if (xy[0] >= 0 && xy[1] >= 0 && xy[0] < obstacles.tempTiles.GetLength(0) && xy[1] < obstacles.tempTiles.GetLength(1))
                {
                    if (obstacles.tempTiles[xy[0], xy[1]] != null)
                    {
                        TMXTile t = obstacles.tempTiles[xy[0], xy[1]];
                        if (t.x > actor.x - t.width / 2 && t.x < actor.x + t.width / 2)
                        {
                            actor.desiredPosition.y = t.y - t.height / 2 - actor.height / 2;
                            
                            actor.yspeed = actor.yspeed  / 2;
                            actor.onCeiling = true;
                            actor.onCeiling = true;
                        }
                    }
                }
            }
        }

        //TOP RIGHT----------------------------------------
        if (!actor.onLadder)
        {
            if (actor.desiredPosition.y > actor.y)
            {
                if (xy2[0] > 0 && xy2[1] > 0 && xy2[0] < obstacles.tempTiles.GetLength(0) && xy2[1] < obstacles.tempTiles.GetLength(1))
                {
                    if (obstacles.tempTiles[xy2[0], xy2[1]] != null)
                    {
                        TMXTile t = obstacles.tempTiles[xy2[0], xy2[1]];
                        if (t.x > actor.x - t.width / 2 && t.x < actor.x + t.width / 2)
                        {
                            actor.desiredPosition.y = t.y - t.height / 2 - actor.height / 2;
                            actor.yspeed = actor.yspeed / 2;
                            actor.onCeiling = true;
                        }
                    }
                }
            }
        }
        //-----------------------------------------------------

        if (!foundGround)
        {
            if (actor.onGround)
            {
                actor.onGround = false;
            }
        }

        // An airborne actor overlapping no background tile is outside the ship's interior and is
        // moved to (64, 64).
        if (!actor.onGround)
        {
            foreach (TMXTile t in background.tiles)
            {
                if (RXRectExtensions.CheckIntersect(t.boundingBox(), actor.boundingBox()))
                {
                    return;
                }
            }
            actor.setTotallyAtPosition(new Vector2(64, 64));
        }
    }

    private void generateARoom(TMXobject ob)
    {
        if (rooms == null)
        {
            rooms = new List<CRShipRoom>();
        }

        float y = (ob.spot.y * -1) + map.mapHeight;

        // Room positions use the flipped y and are shifted 8 pixels left of the object's x.
        Vector2 posi = new Vector2(ob.spot.x - 8, y);
        int volume = 99;
        int level = 99;
        // property1 and property2 become volume and level and default to 99 when empty. int.Parse
        // throws on non-numeric text.
        if (ob.property1 != null && ob.property1 != "")
        {
            volume = int.Parse(ob.property1);
        }
        if (ob.property2 != null && ob.property2 != "")
        {
            level = int.Parse(ob.property2);
        }
        CRShipRoom o = new CRShipRoom(ob.width, ob.height, posi, volume, level);
        rooms.Add(o);
        o.roomNo = rooms.IndexOf(o);
    }

    /// <summary>
    /// Setups the base stats for the ship.
    /// </summary>
    /// <param name="shielding">Shielding.</param>
    /// <param name="armoring">Armoring.</param>
    /// <param name="energies">Energies.</param>
    /// <param name="oxy">Oxy.</param>
    /// <param name="speed">Speed.</param>
    /// <param name="slots">Slots.</param>
    public void setupBaseStats(float shielding, float armoring, int energies, float oxy, float speed, int slots)
    {
        // The *Orig values set here become the caps applied at generation.
        this.shields = shielding;
        this.shieldOrig = shielding;
        this.armor = armoring;
        this.armorOrig = armoring;
        this.energyMax = energies;
        this.currentEnergy = energies;
        this.oxygen = oxy;
        this.topSpeed = speed;
        this.maxGunSlots = slots;
    }

    /// <summary>
    /// Adds the sprite to the ship.
    /// </summary>
    /// <param name="sprite">Sprite.</param>
    public void addSpriteToShip(FContainer sprite, Vector2 pos, int zOrder)
    {
        // The map must already exist, so call this only after actuallyGenerateTheShip.
        sprite.x = pos.x;
        sprite.y = pos.y;
        sprite.sortZ = zOrder;
        this.map.AddChild(sprite);
    }

    public List<ShipDoor> getDoors()
    {
        return doors;
    }

    //A palette colour named in Ships.xml (<secondary>red</secondary>) as its hex string.
    public string GetColorByString(string str)
    {
        // Unknown names return null.
        switch (str)
        {
            case "black": return DBblack();
            case "purple": return DBpurple();
            case "navy": return DBnavy();
            case "darkgrey": return DBdarkgrey();
            case "brown": return DBbrown();
            case "green": return DBgreen();
            case "red": return DBred();
            case "medgrey": return DBmedgrey();
            case "blue": return DBblue();
            case "lightgrey": return DBlightgrey();
            case "lime": return DBlime();
            case "cyan": return DBcyan();
            case "yellow": return DByellow();
            case "white": return DBwhite();
        }
        return null;
    }

    /// <summary>
    /// Sets up the ships appearance.
    /// </summary>
    /// <param name="atlasPathandName">Atlas path and name.</param>
    /// <param name="tilesetpath">Tilesetpath.</param>
    /// <param name="tilesetname">Tilesetname.</param>
    public void SetupShipAppearance(string atlasPathandName, string tilesetpath, string tilesetname, string sprite)
    {
        // Only stored here. They take effect when actuallyGenerateTheShip loads the sprite and
        // map.
        spriteName = sprite;
        tilesetToUse = tilesetname;
        tileSetPath = tilesetpath;
    }

    /// <summary>
    /// Adds the destruction graphic.
    /// </summary>
    /// <param name="graphic">Graphic.</param>
    /// <param name="pos">Position.</param>
    public void addDestructionGraphic(string graphic, Vector2 pos)
    {
        // Dictionary.Add throws on a repeated key, so each graphic name can be added only once.
        if (destructionGraphics == null)
        {
            destructionGraphics = new Dictionary<string, Vector2>();
        }

        destructionGraphics.Add(graphic, pos);
    }

    public int getMaxGunSlots()
    {
        return maxGunSlots;
    }

    public List<ShipElevator> getElevators()
    {
        return elevators;
    }

    /// <summary>
    /// Generic damage processing of the ship.
    /// </summary>
    /// <param name="dmg">Dmg - The amount of damage to do to the ship.</param>
    public void doDamageToShip(float dmg)
    {
        //First check if we have shields
        if (shields >= dmg)
        {
            // Shields absorb first, then armor. For example, with shields 10 and armor 20, 25
            // damage leaves 0 shields and 5 armor. 40 damage leaves both at 0, and the remaining
            // 10 is dropped. Sounds play only when this ship is the one on screen.
            shields -= dmg;
            dmg = 0;
            if (ShipManager.getCurrentlyVisibleShip() == this)
            {
                CRSoundManager.playSoundEffectMOD("weapon_laser_04", 0.1f);
            }
        }
        else
        {
            dmg -= shields;
            shields = 0;
            if (ShipManager.getCurrentlyVisibleShip() == this)
            {
                CRSoundManager.playSoundEffectMOD("weapon_laser_04", 0.1f);
            }
        }

        //Now check if we have armor
        if (armor >= dmg)
        {
            if (ShipManager.getCurrentlyVisibleShip() == this)
            {
                CRSoundManager.playSoundEffectMOD("explode", 0.1f);
            }
            armor -= dmg;
            dmg = 0;
            return;
        }
        else
        {
            if (ShipManager.getCurrentlyVisibleShip() == this)
            {
                CRSoundManager.playSoundEffectMOD("explode", 0.1f);
            }
            //Armor is no match for our enemies. :(
            dmg -= armor;
            armor = 0;
        }
    }

    public void runnDestroyedShipGraphics()
    {
        // Meant to run every frame once the ship is dead. During the first 50 calls, rolls of
        // 80..99 (20%) add a fire or a leak, and 94..99 (6%) add explosions.
        if (initialDestruction > 0)
        {
            if (UnityEngine.Random.Range(0, 100) >= 80)
            {
                addFiresToRandomRoom();
            }
            if (UnityEngine.Random.Range(0, 100) >= 80)
            {
                addHullLeakToRoom(getRandomRoom());
            }
            if (UnityEngine.Random.Range(0, 100) >= 94)
            {
                SpecialFX.generateExplosions(getRandomObstacleSpot(), map, UnityEngine.Random.Range(0, 2), 32);
            }
        }
        if (!destroyed)
        {
            if (initialDestruction <= 0)
            {
                if (destructionGraphicss == null)
                {
                    // The one-time destruction step, run when initialDestruction has reached zero
                    // and no destruction graphics exist yet. Power 100 scales to 250 and is capped
                    // at 20 rattle ticks.
                    setAndRattleShip(100);
                    foreach (Crewmen c in CrewmenManager.getAllCrewmen())
                    {
                        if (c.container == this.map)
                        {
                            if (!showCrewOnDeath)
                            {
                                // Unless showCrewOnDeath is set, each crewman on this map has a
                                // 75% chance of dying hidden. The rest, or all of them when the
                                // flag is set, are ejected.
                                if (UnityEngine.Random.Range(0, 100) < 75)
                                {
                                    c.setHealth(0);
                                    c.deathGasp = true;
                                    c.isVisible = false;
                                }
                                else
                                {
                                    if (actors == null)
                                    {
                                        actors = new List<Crewmen>();
                                    }
                                    actors.Add(c);
                                }
                            }
                            else
                            {
                                if (actors == null)
                                {
                                    actors = new List<Crewmen>();
                                }
                                actors.Add(c);
                            }
                        }
                    }
                    if (actors != null)
                    {
                        if (actors.Count > 0)
                        {
                            // Ejected crew leave the crew manager, lose their AI and tasks, and
                            // are thrown upward with a random halved run speed and a small spin.
                            showCrewOnDeath = false;
                            foreach (Crewmen c in actors)
                            {
                                CrewmenManager.RemoveCrewman(c);
                                c.stopAll();
                                c.clearAI();
                                c.clearUsing();
                                c.onGround = false;
                                c.isJumping = true;
                                c.yspeed = 100;
                                c.animate();
                                c.runSpeed = UnityEngine.Random.Range(-c.runSpeed, c.runSpeed) / 2;
                                c.rotation += UnityEngine.Random.Range(-0.1f, 0.1f);
                            }
                        }
                    }

                    //Hide everything.
                    foreach (Stations s in stations)
                    {
                        s.isVisible = false;
                    }

                    //Hide Doors.
                    if (doors != null)
                    {
                        foreach (ShipDoor d in doors)
                        {
                            d.isVisible = false;
                        }
                    }
                    //Hide Elevators.
                    if (elevators != null)
                    {
                        foreach (ShipElevator e in elevators)
                        {
                            e.isVisible = false;
                        }
                    }
                    // Once this is set, the step never repeats. The hull then disappears: its
                    // layers and base sprite are hidden and destruction graphics take over.
                    destroyed = true;
                    getDestructionGraphics();
                    setBaseAlpha(0);
                    //Hide Hull Leaks.
                    if (this.leaks != null)
                    {
                        for (int l = 0; l < leaks.Count; l++)
                        {
                            leaks[l].isVisible = false;
                        }
                    }
                    if (this.fires != null)
                    {
                        for (int f = 0; f < fires.Count; f++)
                        {
                            fires[f].isVisible = false;
                        }
                    }
                }
            }
        }

        destructCooldown -= SettingsManager.modspeed * Time.deltaTime;
        if (this.alpha > 0f)
        {
            if (destructCooldown <= 0f)
            {
                // Integer Range excludes the upper bound, so the next effect comes 5 to 9 seconds
                // later.
                destructCooldown = UnityEngine.Random.Range(5, 10);
                FXObject fxx = new FXObject();
                UnityEngine.Random.Range(0, 100);
                // Until deadcounter runs out, it falls by 0.1 * modspeed * deltaTime per effect.
                // After that, each effect kills any crew left on the map and lowers alpha, so the
                // effects stop once alpha reaches 0.
                if (deadcounter <= 0)
                {
                    foreach (Crewmen kwc in CrewmenManager.getAllCrewmen())
                    {
                        if (kwc.container == this.map)
                        {
                            kwc.setHealth(0);
                        }
                    }
                    alpha -= 0.05f * SettingsManager.modspeed * Time.deltaTime;
                }
                else
                {
                    deadcounter -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
                }

                // Rolls 0..24 give the destroyed effect, 25..49 a large explosion, 50..75 a metal
                // burst, and 76..99 a spark on a random destruction graphic when any exist.
                int ok = UnityEngine.Random.Range(0, 100);
                if (ok < 25)
                {
                    fxx.callDestroyedeffectSPACE();
                }
                else if (ok >= 25 && ok < 50)
                {
                    fxx.callLargeMissleExplodeSPACE();
                }
                else if (ok >= 50 && ok <= 75)
                {
                    fxx.callmetalxplodeSPACE();
                }
                else if (ok > 75)
                {
                    if (destructionGraphicss != null)
                    {
                        if (destructionGraphicss.Count > 0)
                        {
                            fxx.callRedHitGFX();
                            SpecialFX.GenerateSpark(Vector2.zero, destructionGraphicss[UnityEngine.Random.Range(0, destructionGraphicss.Count)], 0.2f, true, null);
                        }
                    }
                }

                int rand = UnityEngine.Random.Range(0, 100);
                Vector2 posp = new Vector2(0f, 0f);
                // After the initial phase, rolls 76..99 place the effect on a destruction graphic.
                // Otherwise it goes to a random background tile and rattles the ship with power
                // 30.
                if (this.initialDestruction <= 0 && rand > 75)
                {
                    int ko = UnityEngine.Random.Range(0, destructionGraphics.Count);
                    posp = new Vector2(destructionGraphicss[ko].x, destructionGraphicss[ko].y);
                }
                else
                {
                    posp = this.getRandomSpotOnShip();
                    this.setAndRattleShip(30);
                }
                fxx.x = posp.x;
                fxx.y = posp.y;
                this.AddChild(fxx);
                SpecialFX.runSpecialEffect(fxx);
            }
            if (initialDestruction <= 0)
            {
                // After the initial phase, every destruction graphic is exploded each call. Rolls
                // of 96..99 (4%) add up to two explosions scaled to half its height.
                for (int p = 0; p < destructionGraphicss.Count; p++)
                {
                    destructionGraphicss[p].explode();
                    if (UnityEngine.Random.Range(0, 100) > 95)
                    {
                        SpecialFX.generateExplosions(Vector2.zero, destructionGraphicss[p], UnityEngine.Random.Range(0, 3), destructionGraphicss[p].height / 2);
                    }
                }
            }
        }
        if (initialDestruction > 0)
        {
            // Each call takes one off, so the initial random-damage phase lasts 50 calls.
            initialDestruction -= 1;
        }
    }

    /// <summary>
    /// Debris is collected only when it is attached, visible, not yet salvaged, the inventory has
    /// room, and the debris lies inside the given ship's box. Items become inventory entries, money
    /// becomes currency, and debris with neither is simply marked salvaged.
    /// </summary>
    public void checkForSalvageClick(CRDebris d, CRobject ship)
    {
        if (d.container != null)
        {
            if (d.isVisible && !d.salvaged)
            {
                if (!UI_Inventory.InventoryFull())
                {
                    if (ship.boundingBox().Contains(d.GetPosition()))
                    {
                        bool handled = false;

                        if (d.hasInventoryItem() && !UI_Inventory.InventoryFull())
                        {
                            if (d.getItemString() != null)
                            {
                                if (d.getItemString() != "" && d.getItemString() != " ")
                                {
                                    CRInventoryItem i = MasterItemGenerator.GenerateInventoryItemByString(d.getItemString());
                                    // During tutorial levels 7 and below, the item is not granted,
                                    // but handled is still set, so the debris is marked salvaged.
                                    if (TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 7)
                                    {
                                        if (i != null)
                                        {
                                            UI_Inventory.AddItemButCheckStack(i);
                                            TextAlertManager.newSingleStringAlert("salvaged " + i.itemName);
                                            UI_Alert.NewAlert("", "salvaged " + i.itemName);
                                            TextFX fx = new TextFX("+item", Vector2.zero, RXColors.HexToColor(RXColors.DBwhite()));
                                            ship.AddChild(fx);
                                            SpecialFX.runTextEffect(fx);
                                            CRSoundManager.playSoundEffect("gotitem");
                                        }
                                    }
                                }
                            }
                            handled = true;
                        }
                        else if (d.hasInventoryItem())
                        {
                            if (UI_Inventory.InventoryFull())
                            {
                                TextAlertManager.newSingleStringAlert("Inventory Full");
                                UI_MinorUpdates.NewUpdate("Inventory Full");
                            }
                        }
                        else if (d.HasMoney())
                        {
                            TextAlertManager.newSingleStringAlert("Scavenged $" + d.GetAmount());
                            UI_Alert.NewAlert("", "Found $" + d.GetAmount());
                            StatsAndModiferManager.addDy(d.GetAmount());
                            handled = true;
                            TextFX fx = new TextFX("+$" + d.GetAmount(), Vector2.zero, RXColors.HexToColor(RXColors.DByellow()));
                            ship.AddChild(fx);
                            SpecialFX.runTextEffect(fx);
                            string foot = "MoneyCollect_0";
                            // Range(0, 4) gives 0..3 and 0 is raised to 1, so sounds 1, 2 and 3
                            // play with 1 twice as likely.
                            int rand = UnityEngine.Random.Range(0, 4);
                            if (rand < 1)
                            {
                                rand = 1;
                            }
                            else if (rand > 3)
                            {
                                rand = 3;
                            }
                            CRSoundManager.playSoundEffect(foot + rand);
                        }

                        if (!d.hasInventoryItem())
                        {
                            if (!d.HasMoney())
                            {
                                handled = true;
                            }
                        }
                        if (handled)
                        {
                            d.salvaged = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clears the rattle.
    /// </summary>
    public void ClearRattle()
    {
        // Resets the counters without moving the ship back to originalPosition, so it keeps
        // whatever offset the last tick applied.
        rattleAmount = 0;
        rattlePower = 0;
        isBeingRattled = false;
    }

    /// <summary>
    /// Requires at least one addDestructionGraphic call. It removes the engine effects, hides every
    /// map layer and the ship's own sprite, and places a DestructionGraphic child at each stored
    /// position. The repeated RunEngineGraphics(0) calls each advance the trail timer toward
    /// removing one more trail sprite.
    /// </summary>
    public void getDestructionGraphics()
    {
        foreach (ShipEngineEffect obj in this.engineeffects)
        {
            obj.RemoveFromContainer();
        }
        this.engineeffects.Clear();
        destructionGraphicss = new List<DestructionGraphic>();
        foreach (TMXLayer tc in this.map.Layers)
        {
            tc.isVisible = false;
        }
        this.setIsVisible(false);
        foreach (KeyValuePair<string, Vector2> entry in this.destructionGraphics)
        {
            DestructionGraphic s = new DestructionGraphic(entry.Key);
            s.x = entry.Value.x;
            s.y = entry.Value.y;
            this.AddChild(s);
            destructionGraphicss.Add(s);
        }
        for (int i = 0; i < 40 + this.trail.Count; i++)
        {
            this.RunEngineGraphics(0);
        }
        this.HideEngineEffect();
    }
}
