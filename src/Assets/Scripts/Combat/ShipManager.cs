/*
 * Keeps the fleet's ships and runs their per-frame simulation. The constructor stores a static
 * singleton, and the static methods mostly forward to it, so a ShipManager must exist before any
 * static call that reads instance. Each frame update() calls instanceUpdate. That call first
 * absorbs queued bought ships and advances in-flight bullets. It then walks every ship through
 * guns, movement, power, shields, doors, conditions, engineering repair, leaks, scanning,
 * stations, fires, oxygen and death. Last it drops removed ships and recomputes ShipLevel. Bullets
 * placed by addBulletToGame fly toward a spot on their target, and on arrival they feed
 * doDamageToShipAtSpecificArea, whose random rolls can add fires, leaks and station damage that
 * the later per-ship steps then simulate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShipManager : FNode
{
    /// <summary>
    /// Fleet in display order. A ship's currentIndex and every bullet's targetIndex are positions
    /// in this list, so after reordering or removal sortShips must renumber the ships, or those
    /// indices point at the wrong ship.
    /// </summary>
    public List<Ship> ships;
    /// <summary>
    /// Sign of the idle bobbing drift in HandleShipMOvemens; it flips between 1 and -1 each time
    /// mod reaches 6, and swapShips resets it to 1.
    /// </summary>
    float multiplyer = 1;

    /// <summary>
    /// Static queue of items produced by salvaging stations; updateStations appends one scrap per
    /// salvaged station and takeItems drains it.
    /// </summary>
    public static List<CRInventoryItem> item;
    /// <summary>
    /// Index into ships of the ship being shown; changeCurrentShip is the only method here that
    /// moves it.
    /// </summary>
    public int currentSelectedShip;
    /// <summary>
    /// Recomputed from scratch at the start of each instanceUpdate from ship sizes and fleet count,
    /// so its value is only complete after that call returns.
    /// </summary>
    public int ShipLevel;

    /// <summary>
    /// Counts down once per instanceUpdate and wraps to checkerOG after going below zero, so with
    /// checkerOG 5 it cycles 5,4,3,2,1,0 and checkRoomNoForCrew does its room scan only in the one
    /// update of six where it reads 0.
    /// </summary>
    public int checker;
    public int checkerOG = 5;
    /// <summary>
    /// The three bonuses are zeroed at the start of every instanceUpdate and re-summed in
    /// updateStations from in-use stations flagged givesFleetBonus, so a read partway through an
    /// update sees only the ships processed so far.
    /// </summary>
    public float navBonus;
    public float damageBonus;
    public float accuracyBonus;

    public Vector2 manualLand = Vector2.zero;

    public Vector2 shipPos;

    /// <summary>
    /// True while the fleet is travelling with a positive travel speed, when ships are pulled back
    /// toward the left of their start position; false while idle bobbing.
    /// </summary>
    public bool pullforward = false;
    /// <summary>
    /// Bobbing phase timer: grows by 8 per second and flips multiplyer at 6, so the bob direction
    /// changes every 0.75 seconds; swapShips restarts it at 3.
    /// </summary>
    float mod;
    /// <summary>
    /// Static list of bullets in flight, shared by addBulletToGame, updateBullets and ClearBullets;
    /// recreated empty by each new ShipManager.
    /// </summary>
    static List<Spacebullet> bullets;

    /// <summary>
    /// Static so it survives a new ShipManager; ships queued here are built and added to the fleet
    /// on the next instanceUpdate away from a planet, then the list is cleared.
    /// </summary>
    public static List<Ship> boughtShips;
    /// <summary>
    /// Singleton used by every static method; most of them dereference it without a null check.
    /// </summary>
    static ShipManager instance;

    /// <summary>
    /// Set when any living ship had a working scanner station in the last instanceUpdate; reset to
    /// false at the start of each one.
    /// </summary>
    public bool hasScanner;
    /// <summary>
    /// Replaces the singleton and gives the static bullets and item lists fresh empty instances,
    /// discarding anything they held; boughtShips is only created when absent so ships queued
    /// before construction are kept.
    /// </summary>
    public ShipManager()
    {
        ships = new List<Ship>();
        bullets = new List<Spacebullet>();
        item = new List<CRInventoryItem>();
        if(boughtShips==null)
        {
            boughtShips = new List<Ship>();
        }
        instance = this;
    }
    /// <summary>
    /// Detaches every in-flight bullet from the display and empties the list; does nothing if no
    /// ShipManager has ever been built.
    /// </summary>
    public static void ClearBullets()
    {
        if(bullets!=null)
        {
            foreach (Spacebullet bullet in bullets)
            {
                bullet.RemoveAllChildren();
                bullet.RemoveFromContainer();
            }
            bullets.Clear();
        }
    }

    /// <summary>
    /// True only when the static item list exists and holds at least one entry.
    /// </summary>
    public static bool hasItem()
    {
        if (item != null && item.Count > 0)
            return true;
        return false;
    }

    /// <summary>
    /// Moves each bullet one step toward its goal and resolves at most one arrival per frame,
    /// because the method returns right after removing the first bullet that lands. Bullets later
    /// in the list are not moved in that frame.
    /// </summary>
    void updateBullets()
    {
        // While paused, bullets freeze in place instead of flying or landing.
        if (PauseManager.pause || PauseManager.tacticalPause)
        {
            return;
        }
        // targetIndex must still be a valid index into ships; a bullet that was aimed at a ship
        // which is later removed or reordered resolves against whatever ship now holds that index.
        for (int i=0; i<bullets.Count; i++)
        {
            Ship target = ships[bullets[i].targetIndex];
            // A bullet's visibility follows its target ship, so bullets aimed at a hidden ship fly
            // unseen.
            if(!bullets[i].isVisible && target.isVisible)
            {
                bullets[i].isVisible = true;
            } else if(bullets[i].isVisible && !target.isVisible)
            {
                bullets[i].isVisible = false;
            }
            bullets[i].goTowardsGoal();
            // Arrival is anything within 4 units of the goal set by addBulletToGame.
            if (Vector2.Distance(bullets[i].GetPosition(), bullets[i].goal) < 4)
            {

                // Only non-friendly bullets deal damage; friendly ones are simply removed on
                // arrival.
                if (!bullets[i].friendly)
                {
                    doDamageToShipAtSpecificArea(ships.IndexOf(target), bullets[i], bullets[i].damage);
                    if(target == ShipManager.getCurrentlyVisibleShip())
                    {
                        // Hits of 30 or more on the ship on screen also trigger the static flash;
                        // the text update is posted for every hit, visible or not.
                        if(bullets[i].damage >= 30)
                        {
                            SpaceManager.flashStatic = true;
                        }
                    }
                    UI_MinorUpdates.NewUpdate(target.shipName + " hit for " + bullets[i].damage);
                }
                // Removal by index inside the loop is safe only because the method returns
                // immediately afterwards.
                bullets[i].RemoveFromContainer();
                bullets[i].RemoveAllChildren();
                bullets.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// Spawns a bullet just outside the screen edge on the side the shot comes from and aims it at
    /// the target ship. If bulletPos is right of and below shipPos, the bullet starts past the
    /// right edge and past the bottom edge. With halfWidth 480 and a 16-wide bullet, x becomes 488.
    /// </summary>
    public static void addBulletToGame(Vector2 shipPos, Vector2 bulletPos, Spacebullet bullet)
    {
        if (bulletPos.x > shipPos.x)
        {
            bullet.x = Futile.screen.halfWidth + bullet.width / 2;
        }
        else
        {
            bullet.x = -Futile.screen.halfWidth - bullet.width / 2;
        }

        if (bulletPos.y > shipPos.y)
        {
            bullet.y = Futile.screen.halfHeight + bullet.height / 2;
        }
        else
        {
            bullet.y = -Futile.screen.halfHeight - bullet.height / 2;
        }


        // The bullet is parented to the target ship's container and drawn one sortZ above the
        // ship, so it shares that ship's coordinate space and visibility.
        getAllShips()[bullet.targetIndex].container.AddChild(bullet);
        if(!getAllShips()[bullet.targetIndex].isVisible)
        {
            bullet.isVisible = false;
        }
        FContainer toAdd = getAllShips()[bullet.targetIndex].container;
        bullet.sortZ = getAllShips()[bullet.targetIndex].sortZ + 1;
        bullets.Add(bullet);

        Vector2 randomOnShip = Vector2.zero;
        // A target with shields up is aimed at a random obstacle spot, which is used elsewhere for
        // shield hits; with shields down it is aimed at a random spot on the hull.
        if (instance.ships[bullet.targetIndex].shields > 0)
        {
            randomOnShip = getAllShips()[bullet.targetIndex].getRandomObstacleSpot();
        }
        else
        {
            randomOnShip = getAllShips()[bullet.targetIndex].getRandomSpotOnShip();
        }

        // The chosen spot comes from the ship's map, so it is converted into the container's local
        // space where the bullet moves.
        bullet.goal = toAdd.OtherToLocal(getAllShips()[bullet.targetIndex].map, randomOnShip);
    }

    public static ShipManager getInstance()
    {
        return instance;
    }


    /// <summary>
    /// Returns null instead of throwing when there is no instance, the fleet is empty, or i is
    /// negative or past the end.
    /// </summary>
    public static Ship getShipByIndex(int i)
    {
        if(instance == null)
        {
            return null;
        }
        if (instance.ships.Count > 0 && i < instance.ships.Count && i >= 0)
            return instance.ships[i];
        else
            return null;
    }

    /// <summary>
    /// Returns null only for an empty fleet; currentSelectedShip itself is not range-checked here,
    /// so it must already be a valid index.
    /// </summary>
    public static Ship getCurrentlyVisibleShip()
    {
        if (instance.ships != null && instance.ships.Count > 0)
            return instance.ships[instance.currentSelectedShip];
        else
            return null;

    }

    /// <summary>
    /// Only takes the ship out of the list; it does not detach it from the display or renumber
    /// currentIndex, which callers do with sortShips.
    /// </summary>
    public static void removeShip(Ship ship)
    {
        if (ship == null)
            return;
        instance.ships.Remove(ship);
    }

    /// <summary>
    /// Builds the wreck's debris once per death: debrisAmount pieces, each possibly carrying an
    /// item, all tagged with the dead ship's index. The explosion sound plays only if that ship is
    /// on screen.
    /// </summary>
    void generateDebris(int indexer)
    {
        if (ships[indexer].isVisible)
        {
            CRSoundManager.playSoundEffect("shipExplode");
        }
        for (int i = 0; i < ships[indexer].debrisAmount; i++)
        {
            CRDebris debree = new CRDebris();
            // The item roll is always taken from the first ship in the fleet, whichever ship died;
            // the returned pair is a name and a second value passed straight to setDebrisItem.
            string[] item = ships[0].getItemFromWreckedShip();
            // A piece gets an item only when the first returned entry is not the empty string;
            // otherwise it is plain debris.
            if (item[0] != "")
            {
                debree.setDebrisItem(item[0], item[1]);

            }
            debree.indexOfShip = indexer;
            // Lazily creates the list, and instanceUpdate only calls this while debris is null, so
            // a ship's debris is generated at most once.
            if(ships[indexer].debris == null)
            {
                ships[indexer].debris = new List<CRDebris>();
            }
            ships[indexer].debris.Add(debree);
            debree.isVisible = true;
        }
    }
    /// <summary>
    /// Gives the ship its own copy of a gun's condition so that timers ticking on one ship never
    /// touch the gun's template or another ship's copy; complete is forced to false so the copy
    /// starts fresh.
    /// </summary>
    public void passConditionToShip(Ship ship, ShipConditions condition)
    {
        ShipConditions newCondition = new ShipConditions();
        newCondition.isEMP = condition.isEMP;
        newCondition.isEwar = condition.isEwar;
        newCondition.isDot = condition.isDot;
        newCondition.isSlow = condition.isSlow;
        newCondition.cooldown = condition.cooldown;
        newCondition.amount = condition.amount;
        newCondition.previousShipStat = condition.previousShipStat;
        newCondition.complete = false;
        newCondition.name = condition.name;
        newCondition.isKillSwitch = condition.isKillSwitch;

        newCondition.isSpeed = condition.isSpeed;
        newCondition.hoverInfo = condition.hoverInfo;
        newCondition.imageString = condition.imageString;
        ship.addShipConditionToShip(newCondition);
    }

    /// <summary>
    /// Moves a ship to a new slot in the fleet outside combat, then renumbers all ships and
    /// re-sorts crew to match the new container order.
    /// </summary>
    public static void ReorderShip(Ship ship, int index)
    {
        if(UI_Combat.Active())
        {
            return;
        }
        else
        {
            // Removing before inserting means index refers to the list with the ship already taken
            // out; an index larger than the shortened count makes Insert throw.
            instance.ships.Remove(ship);
            instance.ships.Insert(index, ship);
            sortShips();
            ShipMenu.manuallySortCrewToShipsBasedOnContainer();
        }
    }

    public static int GetShipLevel()
    {
        if(instance != null)
        {
            return instance.ShipLevel;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Renumbers every ship's currentIndex to its list position and puts all of them back on draw
    /// layer 6; call after any insert, remove or reorder.
    /// </summary>
    public static void sortShips()
    {
        for (int i = 0; i < instance.ships.Count; i++)
        {
            instance.ships[i].currentIndex = i;
            instance.ships[i].sortZ = 6f;
        }
    }

    /// <summary>
    /// Inserts without renumbering, so currentIndex values stay stale until sortShips runs.
    /// </summary>
    public static void addShipAtIndex(Ship ship, int index)
    {
        ship.sortZ = 6;
        instance.ships.Insert(index, ship);
    }


    public static int getCurrentIndex()
    {
        return instance.currentSelectedShip;
    }

    public static List<Ship> getAllShips()
    {
        return instance.ships;
    }

    /// <summary>
    /// Builds a new flat list of every door on every ship, skipping ships with no door list.
    /// </summary>
    public static List<ShipDoor> getAllDoors()
    {
        List<ShipDoor> doors = new List<ShipDoor>();
        foreach (Ship ship in instance.ships)
        {
            if (ship.getDoors() != null)
                foreach (ShipDoor fodoor in ship.getDoors())
                {
                    doors.Add(fodoor);
                }
        }

        return doors;
    }

    /// <summary>
    /// Adds a ship to the end of the fleet, gives it an id if it has none, and snaps it to whole
    /// pixels.
    /// </summary>
    public static void addAShipToFleet(Ship ship)
    {
        // A ship marked "nosave" is accepted only while on a planet; anywhere else it is detached
        // from the display and never joins the fleet.
        if(!CrewmenManager.onPlanet && ship.id=="nosave")
        {
            ship.RemoveAllChildren();
            ship.RemoveFromContainer();
            return;
        }
        instance.ships.Add(ship);
        ship.sortZ = 6;    
        ship.currentIndex = instance.ships.IndexOf(ship);
        // Random.Range with ints excludes the upper bound, so each suffix is 0 to 49: a ship named
        // Rover could get Rover12-3-47. Two ships can still receive the same id by chance.
        if (ship.id == "")
        {
            ship.id = ship.shipName + UnityEngine.Random.Range(0, 50) + "-" + UnityEngine.Random.Range(0, 50) + "-" + UnityEngine.Random.Range(0, 50);
        }
        ship.x = Mathf.Floor(ship.x);
        ship.y = Mathf.Floor(ship.y);
    }

    /// <summary>
    /// Switches the shown ship to index i; an i at or past the fleet size is ignored entirely. With
    /// no direction the old ship is simply hidden. With goLeft the new ship enters from the right
    /// while the old one slides off left, and goRight mirrors that.
    /// </summary>
    public static void changeCurrentShip(int i, bool goLeft, bool goRight)
    {
        if (i < instance.ships.Count)
        {
            if (instance.currentSelectedShip < instance.ships.Count)
            {
                // Only a plain switch hides the old ship at once; a sliding switch leaves it
                // visible so HandleShipMOvemens can animate it off and hide it when it is gone.
                if (!goLeft && !goRight)
                {                
                    instance.ships[instance.currentSelectedShip].isVisible = false;
                }
                // Ships in the middle of their rise animation are not snapped back to position,
                // and a rising target is not placed off screen either.
                if(!instance.ships[instance.currentSelectedShip].rise)
                {
                    instance.ships[instance.currentSelectedShip].PositionIt();
                }
            }
            if(!instance.ships[i].rise)
            {
                // Starting x is just past the right edge: with halfWidth 480 and a ship 200 wide,
                // x = 480 + 100 + 32 = 612. desiredPosition copies it so the slide begins from
                // there.
                if (goLeft)
                {
                    instance.ships[i].x = Futile.screen.halfWidth + instance.ships[i].width / 2 + 32;
                    instance.ships[i].desiredPosition.x = instance.ships[i].x;
                    instance.ships[i].goLeft = true;
                    instance.ships[i].goRight = false;
                    instance.ships[i].goOffRight = false;
                    instance.ships[i].goOffLeft = false;
                    instance.ships[instance.currentSelectedShip].goOffLeft = true;
                    instance.ships[instance.currentSelectedShip].goOffRight = false;
                }
                else if (goRight)
                {

                    instance.ships[i].x = -Futile.screen.halfWidth - instance.ships[i].width / 2 - 32;
                    instance.ships[i].desiredPosition.x = instance.ships[i].x;
                    instance.ships[i].goLeft = false;
                    instance.ships[i].goRight = true;
                    instance.ships[i].goOffRight = false;
                    instance.ships[i].goOffLeft = false;
                    instance.ships[instance.currentSelectedShip].goOffRight = true;
                    instance.ships[instance.currentSelectedShip].goOffLeft = false;
                }
            }

            // The new ship is shown in every case, including when i already equals the current
            // index.
            instance.currentSelectedShip = i;
            instance.ships[instance.currentSelectedShip].isVisible = true;
        }
    }

    /// <summary>
    /// Applies gun damage to a ship without a bullet position: the condition copy, a chance of room
    /// hazards when shields are down, and an explosion effect at the hit point.
    /// </summary>
    public void doDamageToShip(int shipIndex, ShipGun gun, float damage)
    {
        ships[shipIndex].doDamageToShip(damage);
        if (gun.hasCondition)
        {
            passConditionToShip(ships[shipIndex], gun.condition);
        }

        Vector2 collision;
        // Range(0,100) > 75 passes for 76 to 99, a 24 percent chance, and only when shields are
        // down; the hit spot then lands on the hull and the room under it rolls for leak, fire and
        // station damage.
        if (UnityEngine.Random.Range(0, 100) > 75 && ships[shipIndex].shields <= 0)
        {

            collision = ships[shipIndex].getRandomSpotOnShip();
            CRShipRoom room = null;
            for (int i = 0; i < ships[shipIndex].getAllRooms().Count; i++)
            {
                if (ships[shipIndex].getAllRooms()[i].boundingBox().Contains(collision))
                {
                    room = ships[shipIndex].getAllRooms()[i];
                    break;
                }
            }

            if (room != null)
            {
                int roll = UnityEngine.Random.Range(0, 100);
                rollToAddHullLeak(room, ships[shipIndex]);
                rollToAddFire(room, ships[shipIndex]);
                rollToDamageStation(room, ships[shipIndex]);
                jumpCrew(room, ships[shipIndex]);
            }


        }
        else
        {
            // Missed rolls and shielded ships place the effect at a random obstacle spot instead.
            collision = ships[shipIndex].getRandomObstacleSpot();

        }

        gun.effect.reset();
        gun.effect.x = collision.x;
        gun.effect.y = collision.y;
        ships[shipIndex].AddChild(gun.effect);
        SpecialFX.runSpecialEffect(gun.effect);
        // Explosion strength is half the gun's attackpower.
        SpecialFX.generateExplosions(collision, ships[shipIndex], gun.attackpower / 2, 20);
    }

    public void jumpCrew(CRShipRoom room, Ship ship)
    {

    }

    /// <summary>
    /// Resolves a landed bullet: rattles the ship, applies armor damage (capped during the
    /// tutorial), copies the gun's condition, may roll room hazards, and shows text and hit or
    /// shield effects on the ship on screen.
    /// </summary>
    public void doDamageToShipAtSpecificArea(int shipIndex, Spacebullet bullet, float damage)
    {
        ShipGun gun = bullet.bullet.gun;

        // Rattle strength is five times the damage, so a 6-damage hit rattles by 30.
        if (damage > 0)
            ships[shipIndex].setAndRattleShip(damage * 5);

        // Before the tutorial is complete, damage lands only while armor is above a floor. Below
        // level 6 the floor is three quarters of armorOrig, so with armorOrig 100 armor stops
        // falling at 75. Levels 6 and 7 use a quarter. At level 8 or later, before completion,
        // neither branch applies and the hit deals no armor damage.
        if(!TutorialManager.TutorialComplete())
        {
            if(TutorialManager.TutorialLevel() < 6)
            {
                if (ships[shipIndex].armor > ships[shipIndex].armorOrig / 4 * 3)
                {
                    ships[shipIndex].doDamageToShip(damage);
                }
            } else if(TutorialManager.TutorialLevel()<8)
            {
                if (ships[shipIndex].armor > ships[shipIndex].armorOrig / 4)
                {
                    ships[shipIndex].doDamageToShip(damage);
                }
            }

        }
        else
        {
            // Sparks need shields at most 1 and damage above 1. The spark chance grows with armor
            // kept rather than lost.
            if (ships[shipIndex].shields <= 1 && damage > 1)
            {
                // The percentage of armor lost: with armorOrig 100 and armor 60 it is 40, so rolls
                // 41 to 99 spark.
                float percentage = 100 - (100 / (ships[shipIndex].armorOrig)) * (ships[shipIndex].armor);

                int roll = UnityEngine.Random.Range(0, 100);
                if (roll > percentage)
                {
                    // One spark per whole point of damage, rounded up, so 2.5 damage makes 3
                    // sparks.
                    for (int i = 0; i < Mathf.Ceil(damage); i++)
                    {
                        SpecialFX.GenerateSpark(ships[shipIndex].OtherToLocal(bullet.container, bullet.GetPosition()), ships[shipIndex]);

                    }
                }
            }

           
            ships[shipIndex].doDamageToShip(damage);

        }
        if (gun.hasCondition)
        {
            passConditionToShip(ships[shipIndex], gun.condition);
        }

        // collision is relative to the ship's map, the space tested against room bounding boxes
        // below; posCheck is relative to the ship itself, where the text and effects are added as
        // children.
        Vector2 collision = ships[shipIndex].map.OtherToLocal(bullet.container, bullet.GetPosition());
        Vector2 posCheck = ships[shipIndex].OtherToLocal(bullet.container, bullet.GetPosition());

        // A 49 percent roll (51 to 99) with shields no higher than the bullet's damage counts as a
        // hull hit; everything else is shown as a shield hit.
        if (UnityEngine.Random.Range(0, 100) > 50 && ships[shipIndex].shields <= bullet.damage)
        {
            if(getCurrentlyVisibleShip()==ships[shipIndex])
            {
                TextFX text = new TextFX("-" + damage.ToString() + "arm", new Vector2(bullet.x, bullet.y), Color.red);
                text.x = posCheck.x;
                text.y = posCheck.y;
                ships[shipIndex].AddChild(text);
                SpecialFX.runTextEffect(text);
            }


            CRShipRoom room = null;
            for (int i = 0; i < ships[shipIndex].getAllRooms().Count; i++)
            {
                if (ships[shipIndex].getAllRooms()[i].boundingBox().Contains(collision))
                {
                    room = ships[shipIndex].getAllRooms()[i];
                    break;
                }
            }

            if (room != null)
            {
                // A hull hit that lands inside a room still needs a further 40 percent roll (60 to
                // 99) before the hazard rolls run, each with its own chance.
                if (UnityEngine.Random.Range(0, 100) > 59)
                {
                    rollToAddHullLeak(room, ships[shipIndex]);
                    rollToAddFire(room, ships[shipIndex]);
                    rollToDamageStation(room, ships[shipIndex]);
                    jumpCrew(room, ships[shipIndex]);
                }

            }


        }
        else
        {
            // Shield hits only show text and effects; they never roll room hazards.
            collision = ships[shipIndex].getRandomObstacleSpot();
            if (ShipManager.getCurrentlyVisibleShip() == ships[shipIndex])
            {
                TextFX shieldText = new TextFX("-" + damage.ToString() + " shld", new Vector2(bullet.x, bullet.y), Color.red);
                shieldText.x = posCheck.x;
                shieldText.y = posCheck.y;
                ships[shipIndex].AddChild(shieldText);
                SpecialFX.runTextEffect(shieldText);
            }
        }

        // All hit visuals are limited to the ship on screen.
        if (getCurrentlyVisibleShip() == ships[shipIndex])
        {
            gun.effect.reset();
            gun.effect.x = posCheck.x;
            gun.effect.y = posCheck.y;
            ships[shipIndex].AddChild(gun.effect);
            SpecialFX.runSpecialEffect(gun.effect);
            // When shields cannot absorb the damage the hit explodes; otherwise the shield sprite
            // flashes to half alpha, which instanceUpdate fades back at .05 per second scaled by
            // modspeed, plus a shield effect at the impact.
            if (ships[shipIndex].shields <= damage)
            {
                SpecialFX.generateExplosions(posCheck, ships[shipIndex], gun.attackpower / 2, 20);
            }
            else
            {
                ships[shipIndex].shieldsprite.alpha = .5f;
                FXObject shieldster = new FXObject();
                shieldster.CallShieldEffect();
                Vector2 point = ships[shipIndex].OtherToLocal(bullet.container, bullet.GetPosition());
                shieldster.SetPosition( point);

                ships[shipIndex].AddChild(shieldster);
                SpecialFX.runSpecialEffect(shieldster);
            }
        }



    }


    /// <summary>
    /// Puts a hull leak in a random room of the given ship without any roll.
    /// </summary>
    public static void AddRandomHullLeakToShip(Ship ship)
    {
        ship.addHullLeakToRoom(ship.getRandomRoom());
    }

    /// <summary>
    /// Static entry point to doDamageToShip on the singleton.
    /// </summary>
    public static void damageShip(int shipIndex, ShipGun gun, float damage)
    {
        instance.doDamageToShip(shipIndex, gun, damage);
    }

    /// <summary>
    /// 29 percent chance (71 to 99) to set the room on fire and rattle the ship. Away from a
    /// planet, the fire flashes static if the ship is on screen and posts a text update otherwise.
    /// </summary>
    public void rollToAddFire(CRShipRoom room, Ship ship)
    {
        
        if (UnityEngine.Random.Range(0, 100) > 70)
        {
            ship.addFireToRoom(room);
            ship.setAndRattleShip(5);
            if (!CrewmenManager.onPlanet)
            {
                if (ship == getCurrentlyVisibleShip())
                {
                    SpaceManager.flashStatic = true;
                }
                else
                {
                    UI_MinorUpdates.NewUpdate("Fire on " + ship.shipName + "!");
                }
            }
        }

      
    }
    /// <summary>
    /// 19 percent chance (81 to 99) to damage every station in the room. Away from a planet it
    /// always posts an update and also flashes static when the ship is on screen.
    /// </summary>
    public void rollToDamageStation(CRShipRoom room, Ship ship)
    {
        if (UnityEngine.Random.Range(0, 100) > 80)
        {
            ship.damageAllStationsINRooms(room);
            ship.setAndRattleShip(5);
            if (!CrewmenManager.onPlanet)
            {
                if (ship == getCurrentlyVisibleShip())
                {
                    SpaceManager.flashStatic = true;
                }
                UI_MinorUpdates.NewUpdate("Stations disabled on " + ship.shipName + "!");
            }
        }

    }

    /// <summary>
    /// 25 percent chance (75 to 99) to add a hull leak to the room, with the same rattle and alerts
    /// as a disabled station.
    /// </summary>
    public void rollToAddHullLeak(CRShipRoom room, Ship ship)
    {
        if (UnityEngine.Random.Range(0, 100) > 74)
        {
            ship.addHullLeakToRoom(room);
            ship.setAndRattleShip(5);

            if (!CrewmenManager.onPlanet)
            {
                if (ship == getCurrentlyVisibleShip())
                {
                    SpaceManager.flashStatic = true;
                }
                UI_MinorUpdates.NewUpdate("Hull Leak on " + ship.shipName + "!");
            }
        }

    }

    /// <summary>
    /// Replaces the shown ship with newship at the same fleet slot outside combat, building its
    /// contents first and restarting the bob phase.
    /// </summary>
    public void swapShips(Ship newship, FContainer container)
    {
        if (UI_Combat.Active())
            return;

        mod = 3;


        multiplyer = 1;
        newship.actuallyGenerateTheShip();
        getCurrentlyVisibleShip().RemoveAllChildren();
        // Inserting at the current index pushes the old ship to index+1, which the next line
        // removes, so the fleet count is unchanged.
        ships.Insert(currentSelectedShip, newship);
        ships.RemoveAt(currentSelectedShip + 1);
        container.AddChild(newship);
    }

    /// <summary>
    /// Resolves a crewman against the map of the ship he is on, skipped when his ship index is past
    /// the end of the fleet.
    /// </summary>
    public static void checkCollisionWithActor(Crewmen crew)
    {
        if (crew.getCurrentShipIndex() < instance.ships.Count)
        {
            instance.ships[crew.getCurrentShipIndex()].checkAndResolveMapCollision(crew);
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Runs only on the update in six where checker is 0. It sets the crewman's room to every room
    /// his box intersects in list order, so the last overlapping room wins. A crewman whose ship
    /// index no longer exists is moved to ship 0.
    /// </summary>
    public static void checkRoomNoForCrew(Crewmen crewman)
    {
        if (instance.checker <= 0)
        {
            if (getShipByIndex(crewman.getCurrentShipIndex()) != null)
            {
                foreach (CRShipRoom room in instance.ships[crewman.getCurrentShipIndex()].getAllRooms())
                {
                    if (room.boundingBox().CheckIntersect(crewman.boundingBox()))
                    {
                        crewman.upateRoomNo(room.roomNo);
                    }
                }
            }
            else
            {
                crewman.setCurrentShip(getShipByIndex(0), 0);
            }

        }

    }

    /// <summary>
    /// Returns -1 when the ship is not in the fleet.
    /// </summary>
    public static int getShipsIndex(Ship ship)
    {
        return instance.ships.IndexOf(ship);
    }

    /// <summary>
    /// Tears down every ship's map display and clears fire and leak lists, then empties the fleet;
    /// fires live on the map, so removing the map also removes them from the display.
    /// </summary>
    public void clearAll()
    {
        for (int i = 0; i < ships.Count; i++)
        {
            if (ships[i] != null)
            {
                if (ships[i].map != null)
                {
                    ships[i].map.RemoveAllChildren();
                    ships[i].map.RemoveFromContainer();
                }
                if (ships[i].fires != null)
                {
                    ships[i].fires.Clear();
                }
                if (ships[i].leaks != null)
                {
                    ships[i].leaks.Clear();
                }
            }
        }
            ships.Clear();
    }

    public static void clearCurrentGame()
    {
        instance.clearAll();
    }

    /// <summary>
    /// Drains a crewman's oxygen, then health, while he stands in a room with a hull leak. Rooms
    /// without a leak leave him untouched.
    /// </summary>
    public void oxygenWithCrew(Crewmen crewman)
    {
        if (getShipByIndex(crewman.getCurrentShipIndex()) != null && getShipByIndex(crewman.getCurrentShipIndex()).getSpecificRoom(crewman.roomNumber()) != null)
        {
            if (getShipByIndex(crewman.getCurrentShipIndex()).getSpecificRoom(crewman.roomNumber()).hasAHullLeak())
            {
                // While he still has oxygen, he loses it only once the room is below 70 percent:
                // at 40 percent room oxygen the loss is 60 x .005 = .3 per second at modspeed 1.
                if (crewman.oxygen > 0)
                {
                    if (getShipByIndex(crewman.getCurrentShipIndex()).getSpecificRoom(crewman.roomNumber()).getOxygenPercent() < 70)
                    {
                        crewman.oxygen -= (100 - getShipByIndex(crewman.getCurrentShipIndex()).getSpecificRoom(crewman.roomNumber()).getOxygenPercent()) * .005f * SettingsManager.modspeed * Time.deltaTime;
                    }
                }
                else
                {
                    // Once empty, oxygen is clamped to 0 and health drops by (100 - room oxygen) x
                    // .0002 on every call, not scaled by frame time: a room at 0 percent takes .02
                    // health per call.
                    if (crewman.oxygen < 0)
                    {
                        crewman.oxygen = 0;
                    }
                    float toBeTaken = (100 - getShipByIndex(crewman.getCurrentShipIndex()).getSpecificRoom(crewman.roomNumber()).getOxygenPercent()) * 0.0002f;
                    TextFX hpRemove = new TextFX("-" + toBeTaken.ToString(), Vector2.zero, Color.red);
                    crewman.AddChild(hpRemove);
                    SpecialFX.runTextEffect(hpRemove);

                    crewman.setHealth(crewman.getHealth() - toBeTaken);
                    crewman.pingHealth();
                }
            }
        }
    }

    public static void handleOxygenGoneWithCrewman(Crewmen crewman)
    {
        instance.oxygenWithCrew(crewman);
    }

    /// <summary>
    /// Recharges shields in proportion to the ship's current energy, capped at shieldOrig: 100
    /// energy gives .07 per second at modspeed 1. Ships with no energy or full shields are skipped.
    /// </summary>
    void handleShields(Ship ship)
    {
        if (ship.shields < ship.shieldOrig && ship.currentEnergy > 0)
        {
            float toAdd = ship.currentEnergy * .0007f;
            ship.shields += toAdd * SettingsManager.modspeed * Time.deltaTime;

            if (ship.shields > ship.shieldOrig)
            {
                ship.shields = ship.shieldOrig;
            }
        }
    }

    /// <summary>
    /// Updates doors only while the combat UI is not being hovered; door hover info is checked only
    /// for the ship on screen and at priority 4.
    /// </summary>
    void updateDoors(Ship ship)
    {

        if (ship.getDoors() != null)
        {
            if (!UI_Combat.Hovering())
            {
                for (int i = 0; i < ship.getDoors().Count; i++)
                {
                    ship.getDoors()[i].update();
                    if (ship == getCurrentlyVisibleShip() && !UI_Space.HoveringUI())
                    {
                        HoverInfoManager.checkIfHovering(ship.getDoors()[i], 4);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Refreshes hover highlighting on each of the ship's elevators.
    /// </summary>
    void handleELevators(Ship ship)
    {
        if(ship.getElevators()!=null)
        {
            foreach(ShipElevator e in ship.getElevators())
            {
                e.checkForHOverHIghlight();
            }
        }
    }

    /// <summary>
    /// Scales the summed navigation bonus by .001, so a navBonus of 50 gives .05.
    /// </summary>
    public static float GetFleetWideSpeedBonus()
    {
        return instance.navBonus * 0.001f;
    }

    /// <summary>
    /// Recomputes a ship's station state each frame. It zeroes its capability flags and amounts,
    /// balances station power against systemEnergy, and handles selection, hover and clicks. It
    /// then adds bonuses from working stations and removes salvaged ones, turning each into scrap.
    /// </summary>
    public void updateStations(Ship ship)
    {

        // These flags and amounts describe only the current frame; anything not re-set by a
        // working station in the loop stays false or 0.
        ship.hasFood = false;
        ship.hasEntertainment = false;
        ship.hasSleep = false;
        ship.hasMedical = false;
        ship.hasNavigation = false;
        ship.hasTactical = false;
        ship.hasEngineering = false;
        ship.hasScanner = false;
        ship.scanAMT = 0;
        ship.navAMT = 0;
        ship.engAMT = 0;
        ship.tactAMT = 0;
        ship.stationDamaged = false;

        // Stations to salvage are collected and removed after the loop so the list is not changed
        // while being indexed.
        List<Stations> stationsToRemove = null;
        int powerInUse = 0;
        for (int i = 0; i < ship.getAllStations().Count; i++)
        {
            var station = ship.getAllStations()[i];
            if(station.isDamaged())
                ship.stationDamaged = true;
            // A powered station loses power if the ship has no energy, or if it is idle and the
            // free energy (systemEnergy minus systemEnergyInUse) is below its cost; an unpowered
            // one gains power as soon as free energy covers its cost.
            if(station.isPowered())
            {
                if(ship.systemEnergy <= 0)
                {
                    station.powerDown();
                } else if(!station.inUse && ship.systemEnergy - ship.systemEnergyInUse < station.powerCost)
                {
                    station.powerDown();
                }
            } else
            {
                if(ship.systemEnergy - ship.systemEnergyInUse >= station.powerCost)
                {
                    station.powerUp();
                }
            }
            // Sum of the costs of stations that are both in use and powered, checked against
            // systemEnergy after the loop.
            if (station.inUse && station.isPowered())
            {
                powerInUse += station.powerCost;
            }
            // 99 means no station is selected. A stale selection index is cleared, and when
            // nothing is selected any station still flagged as selected is unflagged.
            if (ship.currentSelectedStation == i && !ship.getAllStations()[i].isSelected)
            {
                ship.currentSelectedStation = 99;
            } else if (ship.currentSelectedStation == 99 && ship.getAllStations()[i].isSelected) 
            {
                ship.getAllStations()[i].isSelected = false;
            }
   
            // Clicks, cursor and hover for stations only apply to the ship on screen with the
            // comms UI closed; a left click on a station shows its details and consumes the click.
            if(!UI_Comms.Active())
            {
                if (ship == getCurrentlyVisibleShip())
                {
                    if (!CrewmenManager.onPlanet)
                    {
                        if (station.boundingBox().Contains(station.container.GetLocalMousePosition()) && MouseManager.useLeft())
                        {
                            TextAlertManager.newDetailsAlert(station.details());
                            MouseManager.registerLeftUsed();
                        }
                        ship.getAllStations()[i].checkForCursorUpdate();
                        if (!UI_Space.HoveringUI())
                        {
                            HoverInfoManager.checkIfHovering(ship.getAllStations()[i], ship.getAllStations()[i].hoverPriority);
                        }
                        ship.getAllStations()[i].checkForHOverHIghlight();

                    }
                    else if (CrewmenManager.onPlanet && ship == PlanetManager.getship())
                    {
                        // On a planet only the planet's ship gets hover checks, at two less than
                        // the station's own priority.
                        if (!UI_Space.HoveringUI())
                        {
                            HoverInfoManager.checkIfHovering(ship.getAllStations()[i], ship.getAllStations()[i].hoverPriority - 2);
                            ship.getAllStations()[i].checkForHOverHIghlight();
                        }

                    }
                }
            }
            ship.getAllStations()[i].update();
            // A salvaged station frees its user only if that crewman is still using this station,
            // then the station is queued for removal.
            if (ship.getAllStations()[i].pleaseSalvage)
            {
                if (stationsToRemove == null)
                    stationsToRemove = new List<Stations>();
                if (ship.getAllStations()[i].user != "")
                {
                    Crewmen crewMatey = CrewmenManager.getCrewmanById(ship.getAllStations()[i].user);
                    if (crewMatey != null && crewMatey.itemToUse == ship.getAllStations()[i].id)
                    {
                        crewMatey.clearUsing();
                    }
                }
                ship.getAllStations()[i].clearUser();
                stationsToRemove.Add(ship.getAllStations()[i]);
            } else
            {
                // An EMPed ship gets no bonuses and no service flags this frame.
                if(!ship.EMP)
                {
                    if (ship.getAllStations()[i].inUse && !ship.getAllStations()[i].isDamaged())
                    {

                        float ammt = ship.getAllStations()[i].getFullModifiers();
                        // Stations flagged givesFleetBonus add to the manager-wide bonus fields
                        // instead of the ship's own amount; engineering always adds to the ship.
                        bool inScans = ship.getAllStations()[i].givesFleetBonus;

                        if (ship.getAllStations()[i].isEngineering)
                        {
                            ship.engAMT += ammt;
                            ship.hasEngineering = true;
                        }
                        else if (ship.getAllStations()[i].isNavigation)
                        {
                            ship.hasNavigation = true;
                            if (!inScans)
                            {
                                ship.navAMT += ammt;
                            }
                            else
                            {
                                navBonus += ammt;
                            }
                        }
                        else if (ship.getAllStations()[i].isTactical)
                        {
                            ship.hasTactical = true;
                            if (!inScans)
                            {
                                ship.tactAMT += ammt;
                            }
                            else
                            {
                                damageBonus += ammt;
                            }
                        }
                        else if (ship.getAllStations()[i].isScanner)
                        {
                            ship.hasScanner = true;
                            if (!inScans)
                            {
                                ship.scanAMT += ammt;
                            }
                            else
                            {
                                accuracyBonus += ammt;
                            }
                        }

                    }
                    // Away from a planet, idle stations that are powered and intact make their
                    // service available (medical, food, entertainment, sleep); a station already
                    // in use does not count.
                    if(!CrewmenManager.onPlanet)
                    {
                        if (ship.getAllStations()[i].isPowered() && !ship.getAllStations()[i].isDamaged() && !ship.getAllStations()[i].inUse)
                        {
                            if (ship.getAllStations()[i].isMedical)
                            {
                                ship.hasMedical = true;
                            }
                            else if (ship.getAllStations()[i].isFood)
                            {
                                ship.hasFood = true;
                            }
                            else if (ship.getAllStations()[i].isEntertainment)
                            {
                                ship.hasEntertainment = true;
                            }
                            else if (ship.getAllStations()[i].isSleep)
                            {
                                ship.hasSleep = true;
                            }
                        }
                    }
                }

            }


        }


        // If in-use powered stations need more than systemEnergy, they are kept in list order
        // until the budget runs out: with 10 energy and costs 4, 5, 3, the first two stay (9) and
        // the third is powered down because 12 would exceed 10.
        if(powerInUse>ship.systemEnergy)
        {
            int currPower = 0;
            for (int i = 0; i < ship.getAllStations().Count; i++)
            {
                var station = ship.getAllStations()[i];
                if (station.inUse && station.isPowered())
                {
                    if(station.powerCost+currPower>ship.systemEnergy)
                    {
                        station.powerDown();
                    } else
                    {
                        currPower += station.powerCost;
                    }

                }
            }
        }


        // Each salvaged station plays an explosion where it stood, leaves the display and the
        // ship, and adds one scrap to the static item list.
        if (stationsToRemove != null && stationsToRemove.Count > 0)
        {
            foreach (Stations station in stationsToRemove)
            {
                FXObject fx = new FXObject();
                fx.callSmallMissleExplodeSPACE();
                fx.x = station.x;
                fx.y = station.y;
                station.container.AddChild(fx);
                SpecialFX.runSpecialEffect(fx);
                station.RemoveAllChildren();
                station.RemoveFromContainer();
                ship.getAllStations().Remove(station);
                inventory_scrap item = new inventory_scrap();
                if (ShipManager.item == null)
                    ShipManager.item = new List<CRInventoryItem>();
                ShipManager.item.Add(item);
            }
        }
    }

    /// <summary>
    /// Hands back a new list of the queued items and empties the shared one; the static list must
    /// exist, which any constructed ShipManager ensures.
    /// </summary>
    public static List<CRInventoryItem> takeItems()
    {
        List<CRInventoryItem> items = new List<CRInventoryItem>();
        for(int i=0; i<item.Count; i++)
        {
            items.Add(item[i]);
        }
        item.Clear();

        return items;
    }

    /// <summary>
    /// Rebuilds a ship's condition effects each frame from its active conditions and drops finished
    /// ones. Only the first matching flag of each condition applies because of the else-if chain.
    /// While paused it returns before the reset, so the previous effects stay in force.
    /// </summary>
    public void handleConditions(Ship ship)
    {
        if (PauseManager.pause || PauseManager.tacticalPause)
        {
            return;
        }

        List<ShipConditions> toBeRemoved = null;
        // Effects are recomputed from zero every frame so they vanish the frame after their
        // condition is removed.
        ship.modAccuracy = 0;
        ship.navNeg = 0;
        ship.combatHide = false;
        ship.EMP = false;
        if (ship.getAllShipConditions() != null)
        {
            for (int i = 0; i < ship.getAllShipConditions().Count; i++)
            {
                ship.getAllShipConditions()[i].update();
                if (ship.getAllShipConditions()[i].complete)
                {
                    // A finishing flip condition restores normal scale and mirrors y back before
                    // the condition is dropped.
                    if(ship.getAllShipConditions()[i].isFlip)
                    {
                        ship.scaleY = 1;
                        ship.y = -ship.y;
                    }
                    if (toBeRemoved == null)
                    {
                        toBeRemoved = new List<ShipConditions>();
                    }
                    toBeRemoved.Add(ship.getAllShipConditions()[i]);
                } else if (ship.getAllShipConditions()[i].isEMP)
                {
                    ship.EMP = true;
                } else if (ship.getAllShipConditions()[i].isEwar)
                {
                    ship.modAccuracy -= ship.getAllShipConditions()[i].amount;
                } else if (ship.getAllShipConditions()[i].isDot)
                {
                    // Damage over time subtracts the full amount from armor on every call, not
                    // scaled by frame time.
                    ship.armor -= ship.getAllShipConditions()[i].amount;
                } else if (ship.getAllShipConditions()[i].isFlip && ship.scaleY != -1)
                {
                    // The flip is applied once, when scaleY is not already -1, so y is mirrored
                    // only on entry.
                    ship.scaleY = -1;
                    ship.y = -ship.y;
                }
                else if (ship.getAllShipConditions()[i].isSlow || ship.getAllShipConditions()[i].isSpeed)
                {
                    ship.navNeg += ship.getAllShipConditions()[i].amount;
                }
                else if (ship.getAllShipConditions()[i].isKillSwitch)
                {
                    // A kill switch adds 999999 to navNeg.
                    ship.navNeg += 999999;
                } else if (ship.getAllShipConditions()[i].isHidden)
                {
                    ship.combatHide = true;
                }
            }
            if (toBeRemoved != null)
            {
                for (int i = 0; i < toBeRemoved.Count; i++)
                {
                    ship.getAllShipConditions().Remove(toBeRemoved[i]);
                }
                toBeRemoved.Clear();
            }
        }
        // EMPed ships show an electric spark on 2 of 100 rolls each frame (roll 50 or 99), at a
        // random spot on the hull.
        if(ship.EMP)
        {
            int roll = UnityEngine.Random.Range(0, 100);
            if(roll==50 || roll==99)
            {
                FXObject electry = new FXObject();
                electry.CallElectricEffect();
                electry.SetPosition(ship.getRandomSpotOnShip());
                ship.map.AddChild(electry);
                SpecialFX.runSpecialEffect(electry);
            }
        }
    }

    /// <summary>
    /// Advances all fires on a ship: spreading, updating, damaging stations, burning off oxygen in
    /// leaking rooms, and removing fires that are done or burned out. A successful spread or a
    /// burned-out fire ends the call at once, so later fires wait for the next frame.
    /// </summary>
    void updateFires(List<ShipFire> fires, Ship ship)
    {
        if (fires != null && fires.Count > 0)
        {
            List<ShipFire> toBeRemoved = null;
            for (int i = 0; i < fires.Count; i++)
            {
                if (!fires[i].done)
                {
                    fires[i].checkForCursorUpdate(CrewmenManager.hasSelectedACrewman());
                    // Fire spreading is frozen during the tutorial up to level 8 by pinning the
                    // countdown at 3.
                    if (TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel()>8)
                    {
                        fires[i].spreadCountdown -= SettingsManager.modspeed * Time.deltaTime;
                    }
                    else
                    {
                        fires[i].spreadCountdown = 3;
                    }
                    

                    if (fires[i].spreadCountdown <= 0)
                    {
                        if (fires[i].rollForSpread())
                        {
                            // The spread target is 16 units to one side: Range(0,10) > 5 passes
                            // for 6 to 9, so 40 percent go right and 60 percent left; a fire at x
                            // 100 tries 116 or 84.
                            Vector2 fireposToCheck = new Vector2(fires[i].x, fires[i].y);
                            if (UnityEngine.Random.Range(0, 10) > 5)
                            {
                                fireposToCheck.x += 16;
                            }
                            else
                            {
                                fireposToCheck.x -= 16;
                            }


                            bool okay = false;
                            List<TMXTile> tiles = ship.background.tiles;
                            // The target must lie inside some background tile; setting j to 1000
                            // ends the search at the first match.
                            for (int j = 0; j < tiles.Count; j++)
                            {
                                if (tiles[j].boundingBox().Contains(fireposToCheck))
                                {
                                    okay = true;
                                    j = 1000;
                                }
                            }
                            if (okay)
                            {
                                // A spot already covered by another fire is rejected, so two fires
                                // never stack on one tile.
                                for (int j = 0; j < fires.Count; j++)
                                {
                                    if (fires[j] != fires[i])
                                    {
                                        if (fires[j].boundingBox().Contains(fireposToCheck))
                                        {
                                            okay = false;
                                        }

                                    }
                                }

                                if (okay)
                                {
                                    // A door whose keepOpen returns true blocks the spread.
                                    if (ship.getDoors() != null && ship.getDoors().Count > 0)
                                    {
                                        foreach (ShipDoor door in ship.getDoors())
                                        {
                                            if (door.boundingBox().Contains(fireposToCheck))
                                            {
                                                if (door.keepOpen())
                                                {
                                                    okay = false;
                                                }
                                            }
                                        }
                                    }


                                }
                                // The new fire joins this same list, drawn at sortZ 4 on the map,
                                // and the source fire waits another 3 units of countdown.
                                if(okay)
                                {
                                    ShipFire fire = new ShipFire();
                                    fire.x = fireposToCheck.x;
                                    fire.y = fireposToCheck.y;
                                    ship.map.AddChild(fire);
                                    fire.sortZ = 4;
                                    fires.Add(fire);

                                    fires[i].spreadCountdown = 3;
                                    return;

                                }
                                    
                            }

                        }
                    }

                    // Fires that did not spread this frame update and check nearby stations for
                    // damage.
                    fires[i].update();
                    ship.checkFireForDamageStation(fires[i]);
                    // A burned-out fire frees the crewman fighting it only if he is still assigned
                    // to this fire, then is deallocated and removed.
                    if (fires[i].deplete)
                    {
                        ShipFire depleted = fires[i];
                        Crewmen fighter = CrewmenManager.getCrewmanById(depleted.user);
                        if (fighter != null && fighter.itemToUse == depleted.id)
                        {
                            fighter.clearUsing();
                        }
                        depleted.dealloc();
                        fires.RemoveAt(i);
                        if(depleted.spreadCountdown<=0)
                        {
                            depleted.spreadCountdown = 3;
                        }
                        return;
                    }

                    // A fire inside a room with a hull leak loses oxygen; the rooms are checked
                    // only while the ship has any leaks.
                    if (ship.leaks != null && ship.leaks.Count > 0)
                    {
                        foreach (CRShipRoom room in ship.getAllRooms())
                        {
                            if (room.hasAHullLeak())
                            {
                                if (room.boundingBox().Contains(new Vector2(fires[i].x, fires[i].y)))
                                {
                                    fires[i].depleteOxygen();
                                }
                            }
                        }
                    }
                    // A countdown that ran out without a successful spread starts over at 3.
                    if (fires[i].spreadCountdown <= 0)
                    {
                        fires[i].spreadCountdown = 3;
                    }
                }
                else
                {
                    // Done fires are detached after the loop so indices stay valid during
                    // iteration.
                    if (toBeRemoved == null)
                    {
                        toBeRemoved = new List<ShipFire>();
                    }
                    toBeRemoved.Add(fires[i]);
                }
            }
            if (toBeRemoved != null)
            {
                for (int i = 0; i < toBeRemoved.Count; i++)
                {
                    toBeRemoved[i].RemoveAllChildren();
                    toBeRemoved[i].RemoveFromContainer();
                    fires.Remove(toBeRemoved[i]);
                }

                toBeRemoved.Clear();
            }
        }
    }

    /// <summary>
    /// Unselects every selected station on every ship and resets that ship's selection to 99.
    /// </summary>
    public void clearSelections()
    {
        for (int i = 0; i < ships.Count; i++)
        {
            foreach (Stations station in ships[i].getAllStations())
            {
                if (station.isSelected)
                {
                    station.isSelected = false;
                    ships[i].currentSelectedStation = 99;
                }
            }
        }
    }

    public static void clearStationsSelection()
    {
        instance.clearSelections();
    }
    /// <summary>
    /// Handles left-click selection of stations on the ship on screen and drops any selection left
    /// on other ships. Nothing happens while a yes/no prompt is open or during tutorial levels 0
    /// and 1.
    /// </summary>
    public void checkForStationSelectin(Ship ship)
    {
        if (YesNoPrompt.active())
        {
            return;
        }
        if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() <= 1)
        {
            return;
        }

        if (ship == getCurrentlyVisibleShip())
        {
            // Each click clears all selections first, then selects every station whose
            // checkSelection passes, so if several pass the last one stays as
            // currentSelectedStation; a selection also clears the crew selection.
            if (MouseManager.useLeft())
            {
                foreach (Stations station in ship.getAllStations())
                {
                    station.isSelected = false;
                    if (ship.currentSelectedStation == ship.getIndexOfStation(station))
                    {
                        ship.currentSelectedStation = 99;
                    }
                    if (station.checkSelection())
                    {
                        MouseManager.registerLeftUsed();
                        TextAlertManager.newDetailsAlert(station.details());
                        station.isSelected = true;
                        ship.currentSelectedStation = ship.getIndexOfStation(station);
                        CrewmenManager.clearSelection();
                    }
                }
            }
        }
        else
        {
            // Off-screen ships lose their selection; an index past the station count is reset
            // without touching any station.
            if (ship.currentSelectedStation != 99)
            {
                if (ship.currentSelectedStation >= ship.getAllStations().Count)
                {
                    ship.currentSelectedStation = 99;
                }
                else
                {
                    ship.getAllStations()[ship.currentSelectedStation].isSelected = false;
                    ship.currentSelectedStation = 99;
                }
            }
        }
    }

    /// <summary>
    /// Linear search returning the first ship with a matching id, or null.
    /// </summary>
    public static Ship getShipById(string id)
    {
        foreach(Ship ship in instance.ships)
        {
            if (ship.id == id)
                return ship;
        }

        return null;
    }

    /// <summary>
    /// Animates one ship's position away from a planet. It handles slide-in, slide-off, the rise
    /// after arrival, and for the ship on screen either an idle bob or a pull back while
    /// travelling. The final step floors positions of visible living ships to whole pixels.
    /// </summary>
    public void HandleShipMOvemens(Ship ship)
    {
        if (!CrewmenManager.onPlanet)
        {
            // With a single ship there is nothing to slide between, so slide-in flags are
            // cancelled.
            if (ships.Count <= 1)
            {
                if (ship.goLeft || ship.goRight)
                {
                    ship.goLeft = false;
                    ship.goRight = false;
                }
            }
            if (ship.isVisible && ship.container != null)
            {
                if (ship.goLeft || ship.goRight)
                {
                    // Speed is proportional to the remaining distance, so the slide eases out: 300
                    // units away at a 0.016 frame moves 5 x 300 x 0.016 = 24 units. It stops on
                    // passing the start or once within 1 unit.
                    float modSpeed = Mathf.Abs((ship.startPosition.x - (ship.desiredPosition.x)));

                    if (ship.goLeft)
                    {
                        ship.desiredPosition.x -= 5 * modSpeed * Time.deltaTime;
                        if (ship.desiredPosition.x < ship.startPosition.x || modSpeed <= 1)
                        {
                            ship.goLeft = false;
                            ship.goRight = false;
                            ship.desiredPosition.x = ship.startPosition.x;
                        }
                    }
                    else if (ship.goRight)
                    {
                        ship.desiredPosition.x += 5 * modSpeed * Time.deltaTime;
                        if (ship.desiredPosition.x > ship.startPosition.x || modSpeed <= 1)
                        {
                            ship.goLeft = false;
                            ship.goRight = false;
                            ship.desiredPosition.x = ship.startPosition.x;
                        }
                    }
                    ship.x = ship.desiredPosition.x;
                    return;
                }
                else if (ship.goOffRight || ship.goOffLeft)
                {
                    // Slide-off speed uses the distance from start to just past the right edge and
                    // stays constant for the whole slide.
                    float modSpeed = Mathf.Abs((ship.startPosition.x - Futile.screen.halfWidth - ship.width / 2 - 32));

                    if (ship.goOffLeft)
                    {
                        ship.desiredPosition.x -= 5 * modSpeed * Time.deltaTime;

                        if (ship.desiredPosition.x < -Futile.screen.halfWidth - ship.width / 2 - 32)
                        {
                            ship.goOffLeft = false;
                            ship.desiredPosition.x = -Futile.screen.halfWidth - ship.width / 2 - 32;
                        }
                    }
                    else if (ship.goOffRight)
                    {
                        ship.desiredPosition.x += 5 * modSpeed * Time.deltaTime;

                        if (ship.desiredPosition.x > Futile.screen.halfWidth + ship.width / 2 + 32)
                        {
                            ship.goOffRight = false;
                            ship.desiredPosition.x = Futile.screen.halfWidth + ship.width / 2 + 32;
                        }
                    }

                    // Once a ship that is no longer current has finished sliding off, it is hidden
                    // and put back at its start position, ready for its next slide-in.
                    if (ship != getCurrentlyVisibleShip() && !ship.goOffRight && !ship.goOffLeft)
                    {
                        ship.isVisible = false;
                        ship.SetPosition(ship.startPosition);
                        ship.desiredPosition = ship.startPosition;
                    }
                    ship.x = ship.desiredPosition.x;
                    return;
                }
                else
                {
                    // Rise and drift only apply to a living ship on screen outside tactical pause.
                    if (!ship.dead)
                    {
                        if (!PauseManager.tacticalPause && ship == getCurrentlyVisibleShip())
                        {
                            // Rising moves up by the remaining distance times frame time, easing
                            // in until y reaches the start, and cancels any rattle.
                            if (ship.rise)
                            {
                                if (ship.isBeingRattled)
                                {
                                    ship.ClearRattle();
                                }
                                if (ship.y < ship.startPosition.y)
                                {
                                    float modspeed = Mathf.Abs(ship.y - ship.startPosition.y);
                                    modspeed *= Time.deltaTime;
                                    ship.desiredPosition.y += modspeed;
                                    ship.y = ship.desiredPosition.y;
                                }
                                else
                                {
                                    ship.rise = false;
                                }
                            }
                            else
                            {
                                bool workers = true;
                                // Idle bobbing runs unless the space UI is moving with a positive
                                // travel speed.
                                if (UI_Space.Moving() && StatsAndModiferManager.getTravelSpeed() > 0)
                                {
                                    workers = false;
                                }
                                if (workers)
                                {
                                    pullforward = false;
                                    // Bob rate shrinks with size: size 3 drifts (.1 - .03) = .07
                                    // per second at modspeed 1, signed by multiplyer.
                                    ship.desiredPosition.y += (.1f - (ship.size * .01f)) * SettingsManager.modspeed * Time.deltaTime * multiplyer;
                                    mod += 8 * Time.deltaTime;

                                    ship.y = Mathf.Floor(ship.desiredPosition.y);

                                    if (mod >= 6)
                                    {
                                        mod = 0;
                                        multiplyer *= -1;
                                    }
                                    // A ship left of its start creeps back toward it while idle,
                                    // clamped at the start.
                                    if (ship.x < ship.startPosition.x)
                                    {
                                        ship.desiredPosition.x += (.075f - (ship.size * .01f)) * SettingsManager.modspeed * Time.deltaTime;

                                        if (ship.desiredPosition.x > ship.startPosition.x)
                                        {
                                            ship.desiredPosition.x = ship.startPosition.x;
                                        }
                                        ship.x = ship.desiredPosition.x;
                                    }

                                }
                                else
                                {
                                    // While travelling, y eases back to the start height and x is
                                    // pulled left to at most 16 units behind the start.
                                    pullforward = true;
                                    if (ship.y < ship.startPosition.y)
                                    {
                                        ship.desiredPosition.y += (.075f - (ship.size * .01f)) * SettingsManager.modspeed * Time.deltaTime;
                                        if (ship.desiredPosition.y > ship.startPosition.y)
                                        {
                                            ship.desiredPosition.y = ship.startPosition.y;
                                        }
                                    }
                                    else if (ship.y > ship.startPosition.y)
                                    {
                                        ship.desiredPosition.y -= (.075f - (ship.size * .01f)) * SettingsManager.modspeed * Time.deltaTime;
                                        if (ship.desiredPosition.y < ship.startPosition.y)
                                        {
                                            ship.desiredPosition.y = ship.startPosition.y;
                                        }
                                    }

                                    if (ship.x > ship.startPosition.x - 16)
                                    {
                                        // Extra pull from engines: topSpeed 24 and engineEnergy 5
                                        // give 24 / 12 x 5 x .01 = .1 per second added to the base
                                        // rate.
                                        float StatNeg = ((ship.topSpeed / 12f) * ship.engineEnergy) * .01f;
                                        ship.desiredPosition.x -= (.1f - (ship.size * .01f) + StatNeg) * SettingsManager.modspeed * Time.deltaTime;
                                        if (ship.desiredPosition.x < ship.startPosition.x - 16)
                                        {
                                            ship.desiredPosition.x = ship.startPosition.x - 16;
                                        }
                                        ship.x = Mathf.Floor(ship.desiredPosition.x);
                                    }

                                    ship.y = Mathf.Floor(ship.desiredPosition.y);

                                }
                            }
                        }
                    }


                }
            }
            else
            {
                if(ship.rise)
                {
                    ship.rise = false;
                }
            }
        }
        // Whole-pixel positions for every visible living ship, whichever branch ran above.
        if (!CrewmenManager.onPlanet && ship.isVisible && ship.container != null)
        {
            if (!ship.dead)
            {
                ship.x = Mathf.Floor(ship.x);
                ship.y = Mathf.Floor(ship.y);
            }


        }
    }
    /// <summary>
    /// Runs one frame for the fleet. The order is bonus reset, bought ships, bullets and the
    /// checker tick, then each ship in turn, then removal of ships flagged pleaseRemove and the
    /// ShipLevel rules. Per-ship steps that change state skip during tactical pause, while guns,
    /// movement, engine graphics, stations and fires still run.
    /// </summary>
    public void instanceUpdate()
    {
        navBonus = 0;
        accuracyBonus = 0;
        damageBonus = 0;
        hasScanner = false;
        // Queued bought ships are built and parented to the first ship's container, hidden, which
        // needs at least one ship already in the fleet; entries marked "delete" instead remove the
        // fleet ship with the same id.
        if (!CrewmenManager.onPlanet)
        {
            if (boughtShips.Count > 0)
            {
                for (int i = 0; i < boughtShips.Count; i++)
                {
                    if (boughtShips[i].shipSaveName != "delete")
                    {
                        boughtShips[i].actuallyGenerateTheShip();
                        addAShipToFleet(boughtShips[i]);
                        ships[0].container.AddChild(boughtShips[i]);
                        boughtShips[i].isVisible = false;
                    }
                    else
                    {
                        removeShip(ShipManager.getShipById(boughtShips[i].id));
                    }
                }
                ShipMenu.sortCrewToShips(ships);
                TutorialManager.ClearArrows();
                TutorialManager.AddTutorialArrow(new TutorialArrow(0) { sortZ = 100 });

                boughtShips.Clear();
            }
        }

        // Bullets advance before ships are updated.
        if (bullets.Count > 0)
        {
            updateBullets();
        }

        List<Ship> toRemove = null;

        // Decremented once per frame; see the checker field for the cycle.
        checker--;
        if (checker <= -1)
        {
            checker = checkerOG;
        }

  

        // ShipLevel, midValue and lowestValue are running maxima taken in list order rather than a
        // sort: sizes 5, 3, 4 give 5, 4 and 0, but sizes 3, 5 give ShipLevel 5 with midValue still
        // 0.
        ShipLevel = 0;
        int midValue = 0;
        int lowestValue = 0;
        for (int i = 0; i < ships.Count; i++)
        {
            Ship ship = ships[i];
            // Guns fire only on living ships with armor and at least one crewman.
            if (!ship.dead && ship.armor > 0 && ship.crewCount>0)
            {
                ship.updateGuns();
            }
            if (!PauseManager.tacticalPause)
            {
                if(ships.Count >1)
                {
                    // A destroyed ship is dropped once it has faded to alpha 0 outside combat, and
                    // only while at least one other ship remains; the view then returns to ship 0.
                    if(ship.destroyed && !UI_Combat.Active() && ship.alpha <= .0f)
                    {
                        ship.RemoveAllChildren();
                        ship.RemoveFromContainer();
                        ShipManager.removeShip(ship);
                        ShipManager.changeCurrentShip(0, false, false);
                        ShipManager.sortShips();
                        ShipMenu.manuallySortCrewToShipsBasedOnContainer();
                    }
                }


            }

            HandleShipMOvemens(ship);
            if (!ship.dead)
            {
                if (!PauseManager.tacticalPause)
                {
                    // Power in use is refreshed here, before updateStations reads it later in this
                    // iteration.
                    ship.systemEnergyInUse = ship.CalculatePowerUsed();
                    if (ship.shieldsprite != null)
                    {
                        if (ship.shieldsprite.alpha > 0)
                        {
                            ship.shieldsprite.alpha -= .05f * SettingsManager.modspeed * Time.deltaTime;
                        }
                    }
                    if (ship.size > ShipLevel)
                    {
                        ShipLevel = ship.size;
                    }
                    else if (ship.size > midValue)
                    {
                        midValue = ship.size;
                    }
                    else if (ship.size > lowestValue)
                    {
                        lowestValue = ship.size;
                    }

                    handleShields(ship);
                    updateDoors(ship);

                    handleConditions(ship);
                }

                if (!PauseManager.tacticalPause)
                {
                    // Engineering repairs armor at engAMT / 28 and shields at engAMT / 56 per
                    // second, each capped at its original value: engAMT 14 gives .5 armor and .25
                    // shields per second.
                    if (ship.engAMT > 0 && ship.armor > 0)
                    {
                        if (ship.armor < ship.armorOrig)
                        {
                            float toAdd = ship.engAMT / 28;
                            ship.armor += toAdd * Time.deltaTime;
                            if (ship.armor > ship.armorOrig)
                            {
                                ship.armor = ship.armorOrig;
                            }
                        }
                        if (ship.shields < ship.shieldOrig)
                        {
                            float toAdd = ship.engAMT / 56;
                            ship.shields += toAdd * Time.deltaTime;
                            if (ship.shields > ship.shieldOrig)
                            {
                                ship.shields = ship.shieldOrig;
                            }
                        }

                    }
                    if (ship.leaks != null && ship.leaks.Count > 0)
                    {
                        for (int i2 = 0; i2 < ship.leaks.Count; i2++)
                        {
                            // Leak updates stop while an event is showing outside combat; setting
                            // i2 to 100 ends the loop.
                            if (EventsManager.hasEvent() && !UI_Combat.Active())

                            {
                                i2 = 100;
                            }
                            else
                            {
                                ship.leaks[i2].update();
                            }
                        }
                        // With no leaks left, every room is told its leak was repaired.
                        if (ship.leaks.Count <= 0)
                        {
                            List<CRShipRoom> rooms = ship.getAllRooms();
                            foreach (var s in rooms)
                            {
                                for (int i2 = 0; i2 < rooms.Count; i2++)
                                {
                                    s.repairedALeak();
                                }
                            }
                        }

                    }
                }
                if (ship.beingScanned && !PauseManager.tacticalPause)
                {
                    // Scanning counts down .1 per second at modspeed 1, so a scanTime of 1 takes
                    // 10 seconds.
                    ship.scanTime -= .1f * SettingsManager.modspeed * Time.deltaTime;
                    if (ship.scanTime <= 0)
                    {
                        ship.isScanned = true;
                        ship.beingScanned = false;
                    }
                }

                // Engine graphics speed is 0 when neither travelling nor in combat. In combat only
                // a ship whose combat player has a destination uses its own travel speed; outside
                // combat the fleet travel speed is used. Multiplying by .01 and then by 100 leaves
                // the value unchanged, and negatives are clamped to 0.
                float usesoeed = 0;
                if (!UI_Space.Moving() && !UI_Combat.Active())
                {
                    usesoeed = 0;
                }
                else if (UI_Combat.Active())
                {
                    if (UI_Combat.GetPlayerByIndex(ships.IndexOf(ship)).hasDestination)
                    {
                        usesoeed = ship.GetTravelSpeed() * .01f;
                        usesoeed *= 100;
                    }
                    else
                    {
                        usesoeed = 0;
                    }
                }
                else
                {
                    usesoeed = StatsAndModiferManager.getTravelSpeed() * .01f;
                    usesoeed *= 100;
                }

                if (usesoeed < 0)
                {
                    usesoeed = 0;
                }
                ship.RunEngineGraphics(usesoeed);
                // Stations run even during tactical pause, and any ship with a working scanner
                // sets the manager-wide flag.
                updateStations(ship);
                if (ship.hasScanner)
                {
                    hasScanner = true;
                }

                updateFires(ship.fires, ship);
                if (!PauseManager.tacticalPause)
                {
                    handleELevators(ship);
                    if (ship.isBeingRattled)
                    {
                        ship.rattleShip();
                    }

                    OxygenAndLeakUpdate(ship);

                    // Armor at or below zero kills the ship; debris is generated only while the
                    // ship has none, so a dead ship is not scattered twice.
                    if (ship.armor <= 0)
                    {
                        ship.armor = 0;
                        ship.dead = true;
                        ship.statDead = true;
                        if (ship.debris == null)
                        {
                            generateDebris(ships.IndexOf(ship));
                        }
                    }
                }

            }
            else
            {
                if (!PauseManager.tacticalPause)
                {
                    // Dead ships play their destroyed graphics and fling their actors outward,
                    // spinning in the direction they already lean.
                    ship.runnDestroyedShipGraphics();
                    if (ship.actors != null)
                    {
                        foreach (var actorz in ship.actors)
                        {
                            if (actorz.rotation > 0)
                            {
                                actorz.rotation += .1f * SettingsManager.modspeed * Time.deltaTime;
                            }
                            else
                            {
                                actorz.rotation -= .1f * SettingsManager.modspeed * Time.deltaTime;
                            }
                            actorz.x += actorz.runSpeed * SettingsManager.modspeed * Time.deltaTime;
                            actorz.y += actorz.runSpeed * SettingsManager.modspeed * Time.deltaTime;

                        }
                    }


                }
                // In combat, debris of dead ships drifts, shows hover info at priority 104 and is
                // kept in bounds; salvaged pieces are detached and dropped after the loop.
                if (UI_Combat.Active() && ship.debris != null)
                {
                    List<CRDebris> remove = null;
                    for (int i2 = 0; i2 < ship.debris.Count; i2++)
                    {
                        ship.debris[i2].explodeFromCenter();
                        HoverInfoManager.checkIfHovering(ship.debris[i2], 104);
                        UI_Combat.checkOutOfBoundsAndAdjust(ship.debris[i2]);
                        if (ship.debris[i2].salvaged)
                        {
                            if (remove == null)
                                remove = new List<CRDebris>();
                            remove.Add(ship.debris[i2]);
                        }
                    }
                    if (remove != null)
                    {
                        foreach (CRDebris d in remove)
                        {
                            d.RemoveAllChildren();
                            d.RemoveFromContainer();
                            ship.debris.Remove(d);
                        }

                        remove.Clear();
                    }

                }
            }

            if (!PauseManager.tacticalPause)
            {
                // Ships flagged pleaseRemove are collected and removed after the loop, then the
                // fleet is renumbered and the view returns to ship 0.
                if (ship.pleaseRemove)
                {
                    if (toRemove == null)
                    {
                        toRemove = new List<Ship>();
                    }
                    toRemove.Add(ship);
                }
            }
        }




        if (!PauseManager.tacticalPause)
        {
            if (toRemove != null)
            {
                for (int i = 0; i < toRemove.Count; i++)
                {
                    ships.Remove(toRemove[i]);
                    toRemove[i].map.RemoveAllChildren();
                    toRemove[i].RemoveAllChildren();
                    toRemove[i].RemoveFromContainer();
                }
                sortShips();
                changeCurrentShip(0, false, false);
            }
        }


        // The level is never lower than the number of ships.
        if (ShipLevel < ships.Count)
        {
            ShipLevel = ships.Count;
        }
        // A level-5 fleet becomes 6 when its second size is at least 3 and either that size
        // reaches 5, the third reaches 3, or the fleet has 5 or more ships.
        if (ShipLevel == 5)
        {
            if (midValue >= 3)
            {
                if (midValue >= 5 || lowestValue >= 3 || ships.Count >= 5)
                {
                    ShipLevel = 6;
                }

            }
        }
        if (ShipLevel == 5 && midValue == 5 && lowestValue == 5)
        {
            ShipLevel = 7;
        }
    }

    /// <summary>
    /// Static per-frame entry point to instanceUpdate; requires a constructed ShipManager.
    /// </summary>
    public static void update()
    {
        instance.instanceUpdate();
    }

  


    /// <summary>
    /// Resets the background tiles under room r to white and clears their tint status, then clears
    /// the room's repairedHullLeak flag so the reset happens once.
    /// </summary>
    void repairedALeakyRoom(int r, Ship ship)
    {
        List<CRShipRoom> rooms = ship.getAllRooms();
        List<TMXTile> tiles = ship.background.tiles;
        for (int i = 0; i < tiles.Count; i++)
        {
            if (tiles[i].boundingBox().CheckIntersect(rooms[r].boundingBox()))
            {
                tiles[i].setColor(Color.white);
                tiles[i].status = 0;
            }
        }
        rooms[r].repairedHullLeak = false;
    }

    /// <summary>
    /// Handles leak repair and room oxygen for a ship with at least one leak. Repaired leaks free
    /// their crewman and mark their room, then are detached. Each room then updates its oxygen and
    /// is either restored to white or tinted while it still leaks. Ships without leaks skip all of
    /// this, including the room updates.
    /// </summary>
    void OxygenAndLeakUpdate(Ship ship)
    {
        if (ship.leaks != null && ship.leaks.Count > 0)
        {
            List<HullLeak> remove = null;


            float mod = 1;

            for (int i = 0; i < ship.leaks.Count; i++)
            {
                ship.leaks[i].checkForCursorUpdate(CrewmenManager.hasSelectedACrewman());
                // A repaired leak's user is looked up and cleared without a null check, so a
                // repaired leak must still name an existing crewman.
                if (ship.leaks[i].isRepaired())
                {
                    CrewmenManager.getCrewmanById(ship.leaks[i].user).clearUsing();
                    ship.getSpecificRoom(ship.leaks[i].roomNo).repairedALeak();
                    if (remove == null)
                    {
                        remove = new List<HullLeak>();
                    }
                    remove.Add(ship.leaks[i]);
                }
            }

            if (remove != null)
            {
                for (int i = 0; i < remove.Count; i++)
                {
                    remove[i].RemoveAllChildren();
                    remove[i].RemoveFromContainer();
                    ship.leaks.Remove(remove[i]);
                }
            }

            // Every room gets one update with a factor of 1; a room just repaired is restored to
            // white, and a room that still leaks is tinted.
            List<CRShipRoom> rooms = ship.getAllRooms();
            for (int i = 0; i < rooms.Count; i++)
            {
                rooms[i].update(mod);
                if (rooms[i].repairedHullLeak)
                {
                    repairedALeakyRoom(i, ship);
                }
                else if (rooms[i].hasAHullLeak())
                {
                    tempOxyDebug(i, ship);
                }
            }






        }
    }


    /// <summary>
    /// Tints the tiles under a leaking room a little more every call: red follows a status value
    /// that climbs by 2 x oxygen percent / 100, and green and blue each drop .001.
    /// </summary>
    void tempOxyDebug(int roomno, Ship ship)
    {
        List<CRShipRoom> rooms = ship.getAllRooms();
        List<TMXTile> tiles = ship.background.tiles;
        for(int i=0; i<tiles.Count; i++)
        {
            if(tiles[i].boundingBox().CheckIntersect(rooms[roomno].boundingBox()))
            {
                // A status of 0 is seeded from the tile's current red value before the first step.
                if(tiles[i].status==0)
                {
                    tiles[i].status = tiles[i].currentColor().r;
                }
                // At 50 percent oxygen the status grows by 1 per call; a sum of exactly 255 leaves
                // the tile unchanged.
                float tempHolder = tiles[i].status + (2 * (rooms[roomno].getOxygenPercent() * .01f));
                if (tempHolder != 255)
                {
                    tiles[i].status = tempHolder;
                    float gChange = tiles[i].currentColor().g - .001f;
                    float bChange = tiles[i].currentColor().b - .001f;
                
                    tiles[i].setColor(new Color(tempHolder, gChange, bChange));
                }

            }
        }
    }
}
