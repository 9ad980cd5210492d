/*
 * Builds, tracks and triggers the encounters that appear around the fleet on the starmap, and
 * holds the single event that is currently open. On each call, updates() walks the shared
 * surroundingEvents list. It removes markers whose cooldown has run out, fades and updates the
 * rest, and passes each one to checkPlayerAtEvent, which raises field flags, moves hostile markers
 * and opens an event once the ship's map position enters a marker's bounding box. After the walk,
 * rollForAlienEncounter counts down two timers and spawns new markers through getNewCombatEvent or
 * getRandomEvent, and each of those places its marker at a random offset and registers it with
 * addSurroundingEvent. Opening always goes through setEvent, which refuses while eventInProgress
 * is set or when the save name is already recorded; registerEventcomplete clears the flag, and
 * availableEvents holds a name list that callers load and save as a space-separated string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every member is static, so callers reach the shared state through the class name and there is
/// one copy of the timers, the marker list and the current event for the whole program.
/// </summary>
public class EventsManager: FNode
{


    /// <summary>
    /// The event accepted by the last successful setEvent call. Only the comms branch of setEvent
    /// sets it back to null; registerEventcomplete marks it completed but keeps the reference, so
    /// getEvent can still return a finished event.
    /// </summary>
    private static CRevent currentEvent;
    public static bool pleaseFlip = false;

    /// <summary>
    /// Gate for opening events. While it is true, setEvent and GenerateAndRunEventByString return
    /// without doing anything and rollForAlienEncounter spawns nothing. setEvent sets it, and
    /// registerEventcomplete or the comms branch of setEvent clears it.
    /// </summary>
    private static bool eventInProgress = false;
    /// <summary>
    /// Countdown to the next combat roll, drained by rollForAlienEncounter using Time.deltaTime.
    /// Called once per frame at modspeed 1 and map level 1, it loses 0.12 per second, so the first
    /// 40 lasts about 333 seconds. Each expiry has resetCooldown set it to a whole number from 50
    /// to 89.
    /// </summary>
    private static float combatEventCooldown =40f;
    /// <summary>
    /// Countdown to the next non-combat roll. It drains only while combatEventCooldown is still
    /// positive and no event is open, at 0.05 per second at modspeed 1, so the first 60 takes about
    /// 1200 seconds. Each expiry resets it to a whole number from 40 to 79.
    /// </summary>
    private static float eventCooldown =60f;
    /// <summary>
    /// Markers currently placed around the ship. addSurroundingEvent creates the list lazily, so it
    /// is null until the first marker arrives. Markers leave it through updates, checkPlayerAtEvent
    /// or ClearSurroundingEvents.
    /// </summary>
    private static List<EventMarker> surroundingEvents;
    /// <summary>
    /// Set to true by the distance-weighted roll in checkPlayerAtEvent when the moving ship is
    /// within 32 units of a marker that needs an asteroid field. Nothing here sets it back to
    /// false.
    /// </summary>
    public static bool generateAsteroids = false;
    /// <summary>
    /// Same rule as generateAsteroids, for markers that need a nebula.
    /// </summary>
    public static bool generatateNebula = false;
    /// <summary>
    /// Per-walk flag: updates() sets it to false before walking the markers, and checkPlayerAtEvent
    /// sets it to true for any needsNebula marker within 32 units while the ship moves. After
    /// updates() it therefore tells whether such a marker was in range during this walk.
    /// </summary>
    public static bool NebulaField = false;
    /// <summary>
    /// Same per-walk rule as NebulaField, for needsAsteroid markers.
    /// </summary>
    public static bool AsteroidField = false;


    /// <summary>
    /// Event names that setAvailableEvents loads from a space-separated string and
    /// getAvailableEventsAsString writes back. removeEventFromList removes entries, and so does
    /// generateEventByString when a name is already recorded as used. The list stays null until
    /// setAvailableEvents first runs.
    /// </summary>
    private static List<string> availableEvents;
    /// <summary>
    /// Detaches every tracked marker from the display tree and empties the list, keeping the list
    /// object for later addSurroundingEvent calls.
    /// </summary>
    public static void ClearSurroundingEvents()
    {
        // The list is created lazily, so it is still null if no marker was ever added.
        if (surroundingEvents != null && surroundingEvents.Count > 0)
        {
            for (int i = 0; i < surroundingEvents.Count; i++)
            {
                // Each marker drops its children and then leaves its container. The list is
                // cleared once after the loop, because removing entries during the index walk
                // would shift the markers still to be visited.
                surroundingEvents[i].RemoveAllChildren();
                surroundingEvents[i].RemoveFromContainer();
            }
            surroundingEvents.Clear();
        }
    }

    /// <summary>
    /// Registers a new marker, posts at most one detection alert for it, and hides it so the
    /// fade-in in updates() waits until the marker is visible again. Callers still add the marker
    /// to the map container themselves.
    /// </summary>
    public static void addSurroundingEvent(EventMarker m)
    {
        // The first marker ever added creates the list; until then getAllSurroundingEvents returns
        // null.
        if (surroundingEvents == null)
        {
            surroundingEvents = new List<EventMarker>();
        }
        surroundingEvents.Add(m);
        // An alert already on screen suppresses the new one rather than being replaced, so a
        // marker that arrives meanwhile is registered without any message.
        if (!TextAlertManager.haveSingleStringAlert())
        {
            // Only text, explorable and enemy events announce themselves; markers of any other
            // kind are tracked silently.
            if (m.theEvent.isTextEvent || m.theEvent.isExplorable() || m.theEvent.isEnemyEvent())
            {
                // The three flags are tested in this order and only the first true one produces a
                // message, both in the on-screen alert and in the minor-update feed. A marker with
                // none of the flags set gets no message.
                if (m.isShip)
                {
                    TextAlertManager.newSingleStringAlert("An unknown vessel has been detected nearby.");
                    UI_MinorUpdates.NewUpdate("Unknown vessel detected nearby.");
                }
                else if (m.isAsteroid)
                {
                    TextAlertManager.newSingleStringAlert("Large asteroids have been detected nearby.");
                    UI_MinorUpdates.NewUpdate("Large asteroids detected nearby.");
                }
                else if (m.isUnknown)
                {
                    TextAlertManager.newSingleStringAlert("An unknown object has been detected nearby.");
                    UI_MinorUpdates.NewUpdate("Unknown object detected nearby.");
                }
            }
        }
        // Cleared after the alert so that every new marker starts hidden, whichever branch ran;
        // updates() raises alpha only for markers whose isVisible is true.
        m.isVisible = false;
    }


    /// <summary>
    /// Returns the live list itself, so a caller that adds or removes entries changes what
    /// updates() walks. It is null before the first addSurroundingEvent.
    /// </summary>
    public static List<EventMarker> getAllSurroundingEvents(){return surroundingEvents;}

    /// <summary>
    /// updates() calls this for each live marker on every call, passing the ship's current map
    /// position. In order, it flags nearby asteroid or nebula fields and then moves hostile
    /// markers, both in rival-race skirmishes and in chasing the ship. Last, once v lies inside the
    /// marker's bounding box, it opens the marker's event and removes the marker from the map and
    /// the list.
    /// </summary>
    public static void checkPlayerAtEvent(Vector2 v, EventMarker surroundingEvent)
    {
        // Nothing happens while the fleet is stationary. Fields are not flagged, markers do not
        // move and events cannot trigger until UI_Space reports movement.
        if (!UI_Space.Moving())
        {
            return;
        }
        // Map-space distance, used by the 32-unit field checks and by the 48-unit chase radius
        // below.
        float distance = Vector2.Distance(surroundingEvent.GetPosition(), v);
        if (surroundingEvent.needsAsteroid)
        {
            // Within 32 units the field counts as present for this walk, and an extra roll may
            // also request asteroid generation.
            if (distance <= 32f)
            {
                AsteroidField = true;
                int comparitor = (int)Mathf.Floor(distance * 8);
                // Random.Range with a float upper bound returns a float in [0, (distance+2)*8],
                // which is then floored. It beats floor(distance*8) only at floor(distance*8)+1 or
                // more, about 15/((distance+2)*8) of the range. At distance 0 that is 15/16,
                // roughly 94%; at 10 it is 15/96, about 16%; at 32 it is 15/272, about 5.5%. The
                // roll is made again on every call.
                int rolled = (int)Mathf.Floor(UnityEngine.Random.Range(0, ((distance + 2) * 8)));
                if (rolled > comparitor)
                {
                    generateAsteroids = true;
                }
            }
        }else if (surroundingEvent.needsNebula)
        {
            if (distance <= 32f)
            {
                // Same rule as the asteroid branch: within 32 units the nebula field flag is set,
                // and the same distance-weighted roll may set generatateNebula.
                NebulaField = true;
                int comparitor = (int)Mathf.Floor(distance * 8);
                int rolled = (int)Mathf.Floor(UnityEngine.Random.Range(0, ((distance + 2) * 8)));
                if (rolled > comparitor)
                {
                    generatateNebula = true;
                }
            }
        }
        // Hostile markers act in two ways. A live marker whose race differs from the current
        // territory's race draws that territory's own live markers toward it, and any hostile
        // marker within 48 units closes in on the ship.
        if (surroundingEvent.theEvent.isHostile)
        {
            // A cooldown of zero or less means the marker is already due for removal in updates(),
            // so it takes no part in skirmishes.
            if (surroundingEvent.cooldown > 0)
            {
                if (StarmapManager.currentTerritory != null)
                {
                    // Only an intruder, meaning a marker whose race differs from the territory
                    // race, starts a skirmish; markers of the territory race never attack each
                    // other.
                    if (surroundingEvent.race != StarmapManager.currentTerritory.race)
                    {
                        // This foreach must not add to or remove from surroundingEvents, because
                        // List enumeration throws InvalidOperationException after a change. That
                        // is why a skirmish only zeroes a cooldown and leaves the removal to
                        // updates().
                        foreach (EventMarker marker in surroundingEvents)
                        {
                            if (marker != surroundingEvent)
                            {
                                if (marker.cooldown > 0)
                                {
                                    if (marker.race == StarmapManager.currentTerritory.race)
                                    {
                                        // Three calls give the defender three goTowardsPoint steps
                                        // toward the intruder within one call of this method.
                                        marker.goTowardsPoint(surroundingEvent.GetPosition());
                                        marker.goTowardsPoint(surroundingEvent.GetPosition());
                                        marker.goTowardsPoint(surroundingEvent.GetPosition());
                                        // Contact is when the intruder's position falls inside the
                                        // defender's bounding box. Random.Range(0,100) > 50 holds
                                        // for 51 to 99, so the defender is zeroed 49% of the time
                                        // and the intruder 51%. The break resolves at most one
                                        // contact per call.
                                        if (marker.boundingBox().Contains(surroundingEvent.GetPosition()))
                                        {
                                            if (UnityEngine.Random.Range(0, 100) > 50)
                                            {
                                                marker.cooldown = 0;
                                                break;
                                            }
                                            else
                                            {
                                                surroundingEvent.cooldown = 0;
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
            // Chase radius: a hostile marker within 48 units steps toward the ship on each call,
            // but not while the combat UI is active, so markers hold still during a fight.
            if (distance < 48)
            {
                if (!UI_Combat.Active())
                {
                    surroundingEvent.goTowardsPoint(v);
                }
            }
        }
        // The trigger tests the marker's bounding box against the ship position, not the distance
        // above. The method returns here whether or not the event kind qualifies.
        if (surroundingEvent.boundingBox().Contains(v))
        {
            // Only text, enemy and explorable events are opened; a marker of any other kind stays
            // on the map even with the ship inside it.
            if (surroundingEvent.theEvent.isTextEvent || surroundingEvent.theEvent.isEnemyEvent() || surroundingEvent.theEvent.isExplorable())
            {
                // The marker is detached and dropped from the list whatever setEvent decides. If
                // another event is open or the save name is already recorded, setEvent returns
                // without showing anything and this encounter does not come back.
                surroundingEvent.RemoveAllChildren();
                surroundingEvent.RemoveFromContainer();
                setEvent(surroundingEvent.theEvent);
                if (surroundingEvent.additional != null)
                {
                    // Extra info objects drawn with the marker are detached too, and then the
                    // collection is cleared so the marker no longer holds them.
                    foreach (CRInfoObject o in surroundingEvent.additional)
                    {
                        o.RemoveAllChildren();
                        o.RemoveFromContainer();
                    }
                    surroundingEvent.additional.Clear();

                }
                // Removal shifts later markers down one index while updates() walks by index, so
                // the marker that moves into this slot is not visited for the rest of that walk.
                surroundingEvents.Remove(surroundingEvent);
            }
            return;
        }
    }

    

    /// <summary>
    /// Builds fresh fallback pirate fleets for the player's ship level. Each inner list is one
    /// fleet of enemy ship ids, and getNewCombatEvent picks one inner list at random. Level 1 or
    /// below and level 2 each give three fleets, and levels 3, 4 and 5 or above give four, with the
    /// largest fleets growing in size and corvette count as the level rises.
    /// </summary>
    private static List<List<string>> GetPirateEncounterList()
    {
        List<List<string>> localEncounters = new List<List<string>>();
        // GetShipLevel is called again in each test; the branches split the level into at most 1,
        // 2, 3, 4 and at least 5.
        if (ShipManager.GetShipLevel() <= 1)
        {
            List<string> villian1 = new List<string>();
            villian1.Add("enemy_pirate_fighter");
            List<string> villian2 = new List<string>();
            villian2.Add("enemy_pirate_fighter");
            villian2.Add("enemy_pirate_fighter");
            List<string> villian3 = new List<string>();
            villian3.Add("enemy_pirate_corvette");

            // Level 1 or below gives the fleets [fighter], [fighter, fighter] and [corvette], so
            // when they are the only candidates each has a one-in-three chance.
            localEncounters.Add(villian1);
            localEncounters.Add(villian2);
            localEncounters.Add(villian3);
        }
        else if (ShipManager.GetShipLevel() == 2)
        {
            List<string> villian1 = new List<string>();
            villian1.Add("enemy_pirate_fighter");
            villian1.Add("enemy_pirate_fighter");
            List<string> villian2 = new List<string>();
            villian2.Add("enemy_pirate_corvette");
            villian2.Add("enemy_pirate_fighter");
            villian2.Add("enemy_pirate_fighter");
            List<string> villian3 = new List<string>();
            villian3.Add("enemy_pirate_corvette");
            villian3.Add("enemy_pirate_corvette");
            List<string> villian4 = new List<string>();
            villian4.Add("enemy_pirate_fighter");
            villian4.Add("enemy_pirate_fighter");
            villian4.Add("enemy_pirate_fighter");
            villian4.Add("enemy_pirate_fighter");


            localEncounters.Add(villian1);
            localEncounters.Add(villian2);
            localEncounters.Add(villian3);

        }
        else if (ShipManager.GetShipLevel() == 3)
        {
            List<string> villian1 = new List<string>();
            villian1.Add("enemy_pirate_corvette");
            villian1.Add("enemy_pirate_fighter");
            villian1.Add("enemy_pirate_fighter");
            List<string> villian2 = new List<string>();
            villian2.Add("enemy_pirate_corvette");
            villian2.Add("enemy_pirate_corvette");
            villian2.Add("enemy_pirate_fighter");
            List<string> villian3 = new List<string>();
            villian3.Add("enemy_pirate_corvette");
            villian3.Add("enemy_pirate_corvette");
            villian3.Add("enemy_pirate_corvette");
            List<string> villian4 = new List<string>();
            villian4.Add("enemy_pirate_fighter");
            villian4.Add("enemy_pirate_fighter");
            villian4.Add("enemy_pirate_fighter");
            villian4.Add("enemy_pirate_fighter");
            villian4.Add("enemy_pirate_fighter");
            // Level 3 gives four fleets: a corvette with two fighters, two corvettes with a
            // fighter, three corvettes, and five fighters.
            localEncounters.Add(villian1);
            localEncounters.Add(villian2);
            localEncounters.Add(villian3);
            localEncounters.Add(villian4);
        }
        else if (ShipManager.GetShipLevel() == 4)
        {
            List<string> villian1 = new List<string>();
            villian1.Add("enemy_pirate_fighter");
            List<string> villian2 = new List<string>();
            villian2.Add("enemy_pirate_corvette");
            villian2.Add("enemy_pirate_corvette");
            villian2.Add("enemy_pirate_fighter");
            villian2.Add("enemy_pirate_fighter");
            List<string> villian3 = new List<string>();
            villian3.Add("enemy_pirate_corvette");
            villian3.Add("enemy_pirate_corvette");
            villian3.Add("enemy_pirate_corvette");
            villian3.Add("enemy_pirate_corvette");
            List<string> villian4 = new List<string>();
            villian4.Add("enemy_pirate_fighter");
            villian4.Add("enemy_pirate_fighter");
            villian4.Add("enemy_pirate_fighter");
            villian4.Add("enemy_pirate_fighter");
            villian4.Add("enemy_pirate_fighter");
            villian4.Add("enemy_pirate_fighter");
            // Level 4 keeps a lone-fighter fleet next to a four-ship mix, four corvettes and six
            // fighters, so a single fighter can still appear.
            localEncounters.Add(villian1);
            localEncounters.Add(villian2);
            localEncounters.Add(villian3);
            localEncounters.Add(villian4);
        }
        else if (ShipManager.GetShipLevel() >= 5)
        {
            List<string> villian1 = new List<string>();
            villian1.Add("enemy_pirate_fighter");
            List<string> villian2 = new List<string>();
            villian2.Add("enemy_pirate_corvette");
            villian2.Add("enemy_pirate_corvette");
            villian2.Add("enemy_pirate_fighter");
            villian2.Add("enemy_pirate_fighter");
            villian2.Add("enemy_pirate_corvette");
            villian2.Add("enemy_pirate_fighter");
            List<string> villian3 = new List<string>();
            villian3.Add("enemy_pirate_corvette");
            villian3.Add("enemy_pirate_corvette");
            villian3.Add("enemy_pirate_corvette");
            villian3.Add("enemy_pirate_corvette");
            villian3.Add("enemy_pirate_corvette");
            List<string> villian4 = new List<string>();
            villian4.Add("enemy_pirate_fighter");
            villian4.Add("enemy_pirate_fighter");
            villian4.Add("enemy_pirate_fighter");
            villian4.Add("enemy_pirate_fighter");
            villian4.Add("enemy_pirate_fighter");
            villian4.Add("enemy_pirate_fighter");
            villian4.Add("enemy_pirate_fighter");
            // Level 5 and above: a lone fighter, a six-ship mix of three corvettes and three
            // fighters, five corvettes, and seven fighters.
            localEncounters.Add(villian1);
            localEncounters.Add(villian2);
            localEncounters.Add(villian3);
            localEncounters.Add(villian4);
        }

        // A new list is built on each call, so getNewCombatEvent can append to it without touching
        // any earlier result.
        return localEncounters;
    }
    /// <summary>
    /// Picks one enemy fleet, decides whether it is hostile, builds a combat marker near shipmarker
    /// and registers it through addSurroundingEvent. Candidates come from the current territory's
    /// list for the ship level, fall back to the pirate fleets, and may be padded with pirate
    /// fleets and, at very low human reputation, with bounty fleets. Returns the marker, or null
    /// when nothing can be picked; the caller still adds it to the map container.
    /// </summary>
    public static EventMarker getNewCombatEvent(Vector2 shipmarker,float radius)
    {
        List<string> toAdd = new List<string>();

        List<List<string>> encounterData = new List<List<string>>();
        // Read once into a local because this method later sets StarmapManager.currentTerritory to
        // null; the hostility math below still uses this copy.
        Territory currentTerritoryz= StarmapManager.currentTerritory;
        if (currentTerritoryz != null)
        {
            // The territory's list for the current ship level replaces the empty default only when
            // it is non-null.
            List<List<string>> encounter = currentTerritoryz.GetEnemiesByLevel(ShipManager.GetShipLevel());
            if (encounter != null)
            {
                encounterData = encounter;
            }
        }
        List<List<string>> localEncounters = GetPirateEncounterList();
        // An empty pool, from no territory or an empty territory list, falls back to the pirate
        // fleets. In that case encounterData and localEncounters are the same list object.
        if (encounterData.Count <= 0)
        {
            encounterData = localEncounters;
        }
        // Random.Range(0,100) > 60 holds for 61 to 99, a 39% chance to add every pirate fleet.
        // ToArray takes a snapshot first: when encounterData is localEncounters, adding to a list
        // while a foreach walks it would throw. With the snapshot, the pirate fleets simply appear
        // twice.
        if (UnityEngine.Random.Range(0, 100) > 60)
        {
            foreach(List<string> list in localEncounters.ToArray())
            {
                encounterData.Add(list);
            }
        }
        // At human reputation -100 or lower, two bounty fleets join the pool, one with a single
        // bounty ship and one with two.
        if (StatsAndModiferManager.getHumanRep() <= -100)
        {
            List<string> bounty1 = new List<string>();
            bounty1.Add("enemy_human_bounty1");
            List<string> bounty2 = new List<string>();
            bounty2.Add("enemy_human_bounty1");
            bounty2.Add("enemy_human_bounty1");
            encounterData.Add(bounty1);
            encounterData.Add(bounty2);
        }



        // Integer Random.Range excludes its upper bound, so the pick runs from 0 to Count-1. For
        // an empty pool Range(0,0) returns 0, and the next test turns that into a null return.
        int rollForevent = UnityEngine.Random.Range(0, encounterData.Count);
        if (rollForevent >= encounterData.Count)
        {
            return null;
        }
        toAdd = encounterData[rollForevent];


        if (toAdd != null)
        {
            if (toAdd.Count > 0)
            {
                // The hostility chance starts at 50. Each race flag the territory has subtracts
                // the player's reputation with that race, and with no territory the chance becomes
                // 75. The fleet is hostile when a roll of 0 to 99 is at most baseChance. Worked: a
                // human territory at reputation 30 gives 20, so rolls 0 to 20 are hostile, 21%;
                // reputation -60 gives 110, always hostile; no territory gives 75, hostile 76%.
                float baseChance = 50;
                if (currentTerritoryz != null)
                {
                    if (currentTerritoryz.isHuman)
                    {
                        baseChance -= StatsAndModiferManager.getHumanRep();
                    }
                    if (currentTerritoryz.isAnoa)
                    {
                        baseChance -= StatsAndModiferManager.getAnoaRep();
                    }
                    if (currentTerritoryz.isKaidun)
                    {
                        baseChance -= StatsAndModiferManager.getKaidunRep();
                    }
                    if (currentTerritoryz.isKursha)
                    {
                        baseChance -= StatsAndModiferManager.getKurshaRep();
                    }
                    if (currentTerritoryz.isSuna)
                    {
                        baseChance -= StatsAndModiferManager.getSunaRep();
                    }
                    if (currentTerritoryz.isBashien)
                    {
                        baseChance -= StatsAndModiferManager.getBashienRep();
                    }
                }
                else
                {
                    baseChance += 25;
                }
                // The fleet starts hostile; only a roll above baseChance makes it peaceful.
                bool hostile = true;
                if (UnityEngine.Random.Range(0, 100) > baseChance)
                {
                    hostile= false;
                }
         
                // Spawning clears the starmap's current territory as a side effect. Afterwards
                // checkPlayerAtEvent skips rival-race skirmishes, and rollForAlienEncounter uses
                // its default 45% chance until something assigns a territory again.
                StarmapManager.currentTerritory = null;
                CRevent combatEvent = new CRevent();
                // The event carries the fleet ids and the hostility flag, and the marker is then
                // built from that event.
                combatEvent.setAsEnemyEvent(toAdd,hostile);
                EventMarker newMarker = new EventMarker();
                newMarker.setAsCombatEvent(combatEvent);
                // Ships are generated from the fleet ids only to copy the first ship's race onto
                // the marker. The skirmish logic in checkPlayerAtEvent compares that race against
                // the territory's race.
                Ship prime = ShipGenerator.generateEnemiesShipbyString(toAdd)[0];
                
                if (prime != null)
                {
                    newMarker.race = prime.race;
                }
                // Each axis gets an offset of 5 plus a float from 0 to radius/2, and each sign
                // flips when a roll is above 50 (49%). Worked for radius 50: the offsets run from
                // 5 to 30 per axis, so the marker lands 5 to 30 units off on each axis, in one of
                // the four quadrants around the ship.
                newMarker.x = 5 + UnityEngine.Random.Range(0f, radius / 2f);
                newMarker.y = 5 + UnityEngine.Random.Range(0f, radius / 2f);
                if (UnityEngine.Random.Range(0, 100) > 50)
                {
                    newMarker.x = newMarker.x * -1;
                }
                if (UnityEngine.Random.Range(0, 100) > 50)
                {
                    newMarker.y = newMarker.y * -1;
                }
                newMarker.x = newMarker.x + shipmarker.x;
                newMarker.y = newMarker.y + shipmarker.y;
                // The marker is registered before it is returned, so it is in surroundingEvents
                // even if the caller never displays it.
                addSurroundingEvent(newMarker);
                return newMarker;
            }
        }

        return null;
    }

    /// <summary>
    /// Builds one random asteroid-themed event at a random offset from shipmarker, placed the same
    /// way as in getNewCombatEvent, and registers its marker. A roll from 0 to 324 picks one of
    /// thirteen bands about 25 values wide, roughly 7.7% each, and some bands split again on a
    /// 49/51 coin. Returns null when the chosen event's save name is already recorded, though the
    /// marker has been registered by then.
    /// </summary>
    public static EventMarker getNewAsteroidEvent(Vector2 shipmarker, float radius)
    {
        int val = UnityEngine.Random.Range(0, 100);
        EventMarker asteroidMarker = new EventMarker();
        asteroidMarker.x = 5 + UnityEngine.Random.Range(0f, radius / 2f);
        asteroidMarker.y = 5 + UnityEngine.Random.Range(0f, radius / 2f);
        if (UnityEngine.Random.Range(0, 100) > 50)
        {
            asteroidMarker.x = asteroidMarker.x * -1;
        }
        if (UnityEngine.Random.Range(0, 100) > 50)
        {
            asteroidMarker.y = asteroidMarker.y * -1;
        }
        asteroidMarker.x = asteroidMarker.x + shipmarker.x;
        asteroidMarker.y = asteroidMarker.y + shipmarker.y;

        int rarity2;
        // The bands are tested from the top down and together cover every value from 0 to 324, so
        // every roll gives the marker an event.
        rarity2 = UnityEngine.Random.Range(0, 325);
        if (rarity2 >= 300 && rarity2 < 325)
        {
            // Highest band, 300 to 324.
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Magic Rocks?";
            asteroidRandomEvent.numberOfOptions = 2;
            asteroidRandomEvent.eventText = "We've been hit by a spray of odd stones and space dust. Our ship has come out of it looking clean and slightly repaired!";
            asteroidRandomEvent.option1 = "Wow!";
            // A negative amount on a damage event; the event text presents the outcome as a
            // repair.
            asteroidRandomEvent.amountToDamage = -25;
            asteroidRandomEvent.isDamagePlayer = true;
            asteroidRandomEvent.damagePlayerOption = 1;
            // The save name is shared with the two trader events in getRandomNonComEvent, so once
            // any of the three is recorded the others are refused.
            asteroidRandomEvent.eventSaveName = "asteroidmagic";
            asteroidRandomEvent.eventAnimation = "asteroidone";
            asteroidRandomEvent.GoodSound();
            asteroidMarker.setAsAsteroidEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 >= 275 && rarity2 < 300)
        {
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Power reading";
            asteroidRandomEvent.numberOfOptions = 2;
            asteroidRandomEvent.eventText = "We've detected a tiny power source somewhere in the rocks. We could take our ship in to try to find it, but there is a 50/50 chance of failure.";
            asteroidRandomEvent.option1 = "Search";
            asteroidRandomEvent.option2 = "ignore";
            // The option numbers tie each effect to a button: option 2 leaves and option 1 grants
            // the item named by thingToGenerate.
            asteroidRandomEvent.isLeave = true;
            asteroidRandomEvent.leaveOPtion = 2;
            asteroidRandomEvent.isGetItem = true;
            asteroidRandomEvent.getItemOption = 1;
            asteroidRandomEvent.eventSaveName = "asteroidzap";
            asteroidRandomEvent.thingToGenerate = "inventory_zapzat";
            asteroidRandomEvent.eventAnimation = "asteroidone";
            asteroidRandomEvent.UnknownSound();
            asteroidRandomEvent.afterText1 = "We were able to avoid the rocks, and have found a personal satellite device! (press anywhere to continue)";
            asteroidRandomEvent.afterText2 = "The gentle beep of our sensors slowly fades as we move on (press anywhere to continue)";
            asteroidMarker.setAsAsteroidEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 >= 250 && rarity2 < 275)
        {
            // Random.Range(0,100) > 50 chooses the explorable landing 49% of the time and the
            // damaging text version 51%.
            if (UnityEngine.Random.Range(0, 100) > 50)
            {
                CRevent asteroidRandomEvent = new CRevent();
                string exploreString = "asteroidSix";
                asteroidRandomEvent.setAsExplorable("Scary Asteroid", "We've come across a rather large asteroid. It seems like we can land, but it also seems very likely we'll damage ourselves in the process", exploreString, "asteroidSix");
                asteroidRandomEvent.numberOfOptions = 2;

                asteroidRandomEvent.option1 = "Board";
                asteroidRandomEvent.isExplore = true;
                asteroidRandomEvent.exploreOPtion = 1;
                asteroidRandomEvent.MysteriousSound();
                asteroidRandomEvent.eventAnimation = "asteroidlandone";
                asteroidRandomEvent.option2 = "leave";
                asteroidRandomEvent.isLeave = true;
                asteroidRandomEvent.leaveOPtion = 2;
                // The explorable variant shows as an unknown object rather than an asteroid, and
                // needsAsteroid makes checkPlayerAtEvent raise the asteroid field flags near it.
                asteroidMarker.setUnknownEvent(asteroidRandomEvent);
                asteroidMarker.needsAsteroid = true;
                addSurroundingEvent(asteroidMarker);
            }
            else
            {
                CRevent asteroidRandomEvent = new CRevent();
                asteroidRandomEvent.isTextEvent = true;
                asteroidRandomEvent.eventTitle = "Scary Asteroid";
                asteroidRandomEvent.numberOfOptions = 2;
                asteroidRandomEvent.eventText = "We've come across a rather large asteroid. It seems like we can land, but it also seems very likely we'll damage ourselves in the process";
                asteroidRandomEvent.option1 = "Land";
                asteroidRandomEvent.isLeave = true;
                asteroidRandomEvent.leaveOPtion = 2;
                asteroidRandomEvent.option2 = "Leave";
                asteroidRandomEvent.isDamagePlayer = true;
                asteroidRandomEvent.MysteriousSound();
                asteroidRandomEvent.damagePlayerOption = 1;
                asteroidRandomEvent.amountToDamage = 25;
                asteroidRandomEvent.eventAnimation = "asteroidone";

                // afterText1 goes with option 1, the same option damagePlayerOption names for the
                // 25 damage.
                asteroidRandomEvent.afterText1 = "Unfortunatly we were unable land. We've taken 25 damage. (click anywhere to continue)";
                asteroidMarker.setAsAsteroidEvent(asteroidRandomEvent);

                addSurroundingEvent(asteroidMarker);
            }
        }
        else if (rarity2 >= 225 && rarity2 < 250)
        {
            CRevent asteroidRandomEvent = new CRevent();
            string exploreString = "asteroidFive";
            asteroidRandomEvent.setAsExplorable("Stray Asteroid", "We've come across a rather large asteroid drifting all by itself. It appears landable.", exploreString, "asteroidFive");
            asteroidRandomEvent.numberOfOptions = 2;

            asteroidRandomEvent.option1 = "Board";
            asteroidRandomEvent.isExplore = true;
            asteroidRandomEvent.MysteriousSound();
            asteroidRandomEvent.exploreOPtion = 1;
            asteroidRandomEvent.eventAnimation = "asteroidlandone";
            asteroidRandomEvent.option2 = "leave";
            asteroidRandomEvent.isLeave = true;
            asteroidRandomEvent.leaveOPtion = 2;
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 >= 200 && rarity2 < 225)
        {
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Metallic Asteroid Belt";
            asteroidRandomEvent.numberOfOptions = 1;
            asteroidRandomEvent.eventAnimation = "asteroidone";
            asteroidRandomEvent.eventText = "This asteroid belt is heavy with strange metallics, which have thrown off our astrometics. It'll take a lot longer to navigate for a little while.";
            // Gives a 'slow' ship condition with cooldown 120 and amount 1. The same save name is
            // used by the slowing and speeding anomalies in getRandomNonComEvent, so once any one
            // of them is recorded the others are refused.
            asteroidRandomEvent.isGiveCondition = true;
            asteroidRandomEvent.conditionOption = 1;
            asteroidRandomEvent.UnknownSound();
            asteroidRandomEvent.condition = new ShipConditions();
            asteroidRandomEvent.condition.name = "slow";
            asteroidRandomEvent.condition.hoverInfo = "slow";
            asteroidRandomEvent.condition.isSlow = true;
            asteroidRandomEvent.condition.cooldown = 120;
            asteroidRandomEvent.condition.imageString = "flipicon";
            asteroidRandomEvent.condition.amount = 1;
            asteroidRandomEvent.eventSaveName = "slowanom";
            asteroidRandomEvent.option1 = "understood";
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            asteroidMarker.needsAsteroid = true;
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 >= 175 && rarity2 < 200)
        {
            // rarity2 is reused for a second roll of 0 to 99. Above 50 (49%) the salvage yields a
            // gem; otherwise option 1 costs 50 damage.
            rarity2 = UnityEngine.Random.Range(0, 100);
            if (rarity2 > 50)
            {
                CRevent asteroidRandomEvent = new CRevent();
                asteroidRandomEvent.isTextEvent = true;
                asteroidRandomEvent.eventTitle = "Lucky Asteroid";
                asteroidRandomEvent.numberOfOptions = 2;
                asteroidRandomEvent.eventText = "We've found an amazing asteroid shaped like a 4 leaf clover! We should loot it and see what we get! There is a 50/50 chance of failure.";
                asteroidRandomEvent.option1 = "Salvage";
                asteroidRandomEvent.option2 = "ignore";
                asteroidRandomEvent.isLeave = true;
                asteroidRandomEvent.leaveOPtion = 2;
                asteroidRandomEvent.UnknownSound();
                asteroidRandomEvent.isGetItem = true;
                asteroidRandomEvent.getItemOption = 1;
                asteroidRandomEvent.thingToGenerate = "inventory_gem";
                asteroidRandomEvent.eventAnimation = "asteroidone";

                asteroidRandomEvent.afterText1 = "Despite small asteroids scratching the hull, we were able to salvage a few gems and minerals off the rock. (click anywhere to continue)";
                asteroidRandomEvent.afterText2 = "Your ship flies away from the asteroid, its untapped riches waiting for a more adventurous captain. (click anywhere to continue)";
                asteroidMarker.setAsAsteroidEvent(asteroidRandomEvent);
                addSurroundingEvent(asteroidMarker);

            }
            else
            {
                CRevent asteroidRandomEvent = new CRevent();
                asteroidRandomEvent.isTextEvent = true;
                asteroidRandomEvent.eventTitle = "Lucky Asteroid";
                asteroidRandomEvent.numberOfOptions = 2;
                asteroidRandomEvent.eventText = "We've found an amazing asteroid shaped like a 4 leaf clover! We should loot it and see what we get! There is a 50/50 chance of failure.";
                asteroidRandomEvent.option1 = "Salvage";
                asteroidRandomEvent.option2 = "ignore";
                asteroidRandomEvent.isLeave = true;
                asteroidRandomEvent.leaveOPtion = 2;
                asteroidRandomEvent.isGetItem = true;
                asteroidRandomEvent.isDamagePlayer = true;
                asteroidRandomEvent.UnknownSound();
                asteroidRandomEvent.damagePlayerOption = 1;
                asteroidRandomEvent.amountToDamage = 50;
                asteroidRandomEvent.eventAnimation = "asteroidone";

                asteroidRandomEvent.afterText1 = "Several small asteroids  bounce and scratch the hull. One particularly motivated rock tore a chunk out of our armor for 50 damage (Click anywhere to continue)";
                asteroidRandomEvent.afterText2 = "Your ship flies away from the asteroid, its untapped riches waiting for a more adventurous captain.  (click anywhere to continue)";
                asteroidMarker.setAsAsteroidEvent(asteroidRandomEvent);
                addSurroundingEvent(asteroidMarker);

            }
        }
        else if (rarity2 >= 150 && rarity2 < 175)
        {

            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            // Band 150 to 174 fills in only option 1, and that option always deals 25 damage.
            asteroidRandomEvent.eventTitle = "Impenetrable Asteroids";
            asteroidRandomEvent.numberOfOptions = 2;
            asteroidRandomEvent.eventText = "We're surrounded by asteroids! Hopefully we'll be able to navigate through without any damage!";
            asteroidRandomEvent.option1 = "Hold tight...";

            asteroidRandomEvent.isDamagePlayer = true;
            asteroidRandomEvent.damagePlayerOption = 1;
            asteroidRandomEvent.BadSound();
            asteroidRandomEvent.amountToDamage = 25;
            asteroidRandomEvent.eventAnimation = "asteroidone";

            asteroidRandomEvent.afterText1 = "Unfortunatly we were unable to get through the asteroids unscathed. We've taken 25 damage. (click anywhere to continue)";
            asteroidMarker.setAsAsteroidEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 >= 125 && rarity2 < 150)
        {
            CRevent asteroidRandomEvent = new CRevent();
            string exploreString = "asteroidFour";
            asteroidRandomEvent.setAsExplorable("Stray Asteroid", "We've come across a rather large asteroid drifting all by itself. It appears landable.", exploreString, "asteroidFour");
            asteroidRandomEvent.numberOfOptions = 2;

            asteroidRandomEvent.option1 = "Board";
            asteroidRandomEvent.isExplore = true;
            asteroidRandomEvent.MysteriousSound();
            asteroidRandomEvent.exploreOPtion = 1;
            asteroidRandomEvent.eventAnimation = "asteroidlandone";
            asteroidRandomEvent.option2 = "leave";
            asteroidRandomEvent.isLeave = true;
            asteroidRandomEvent.leaveOPtion = 2;
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 >= 100 && rarity2 < 125)
        {
            CRevent asteroidRandomEvent = new CRevent();
            string exploreString = "asteroidThree";
            asteroidRandomEvent.setAsExplorable("Stray Asteroid", "We've come across a rather large asteroid drifting all by itself. It appears landable.", exploreString, "asteroidThree");
            asteroidRandomEvent.numberOfOptions = 2;

            asteroidRandomEvent.option1 = "Board";
            asteroidRandomEvent.isExplore = true;
            asteroidRandomEvent.exploreOPtion = 1;
            asteroidRandomEvent.MysteriousSound();
            asteroidRandomEvent.eventAnimation = "asteroidlandone";
            asteroidRandomEvent.option2 = "leave";
            asteroidRandomEvent.isLeave = true;
            asteroidRandomEvent.leaveOPtion = 2;
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 > 75 && rarity2 < 100)
        {
            // The bands 76 to 99 and 51 to 75 use setAsAsteroidEvent, so these explorable
            // asteroids show as asteroids rather than unknown objects.
            CRevent asteroidRandomEvent = new CRevent();
            string exploreString = "asteroidTwo";
            asteroidRandomEvent.setAsExplorable("Asteroid Belt", "This asteroid belt is fairly tame. Many of the larger asteroids seem to be landable.", exploreString, "asteroidtwo");
            asteroidRandomEvent.numberOfOptions = 2;

            asteroidRandomEvent.option1 = "Board";
            asteroidRandomEvent.isExplore = true;
            asteroidRandomEvent.exploreOPtion = 1;
            asteroidRandomEvent.MysteriousSound();
            asteroidRandomEvent.eventAnimation = "asteroidlandone";
            asteroidRandomEvent.option2 = "leave";
            asteroidRandomEvent.isLeave = true;
            asteroidRandomEvent.leaveOPtion = 2;
            asteroidMarker.setAsAsteroidEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);

        }
        else if (rarity2 > 50 && rarity2 <= 75)
        {
            CRevent asteroidRandomEvent = new CRevent();
            string exploreString = "asteroidOne";
            asteroidRandomEvent.setAsExplorable("Astroid with oxygen", "Asteroid mining is a highly lucrative career for many spacers. Luck has presented an asteroid with oxygen, allowing exploration without special equipment", exploreString, "asteroidone");
            asteroidRandomEvent.numberOfOptions = 2;

            asteroidRandomEvent.option1 = "Board";
            asteroidRandomEvent.isExplore = true;
            asteroidRandomEvent.MysteriousSound();
            asteroidRandomEvent.exploreOPtion = 1;
            asteroidRandomEvent.eventAnimation = "asteroidlandone";
            asteroidRandomEvent.option2 = "leave";
            asteroidRandomEvent.isLeave = true;
            asteroidRandomEvent.leaveOPtion = 2;
            asteroidMarker.setAsAsteroidEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 <= 50 && rarity2 >= 25)
        {
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Unknown Asteroid";
            asteroidRandomEvent.numberOfOptions = 2;
            // Band 25 to 50 always damages on Salvage. The band from 0 to 24 below uses the same
            // text but splits 49/51 between a gem and 50 damage.
            asteroidRandomEvent.eventText = "We've detected several asteroids of unknown composition. We've ignored the thousands of smaller rocks, and set our eyes on a rather large asteroid in the middle. The ships computer should be able to navigate through, but there is a 50/50 chance of failure.";
            asteroidRandomEvent.option1 = "Salvage";
            asteroidRandomEvent.option2 = "ignore";
            asteroidRandomEvent.isLeave = true;
            asteroidRandomEvent.leaveOPtion = 2;
            asteroidRandomEvent.UnknownSound();
            asteroidRandomEvent.isDamagePlayer = true;
            asteroidRandomEvent.damagePlayerOption = 1;
            asteroidRandomEvent.amountToDamage = 50;
            asteroidRandomEvent.eventAnimation = "asteroidone";

            asteroidRandomEvent.afterText1 = "Smaller pieces of rock bounce off your ship as you approach the asteroid. As you get closer the rocks begin to do real damage. There is no way to salvage the asteroid. (click anywhere to continue)";
            asteroidRandomEvent.afterText2 = "Your ship flies away from the asteroid, its untapped riches waiting for a more adventurous captain.  (click anywhere to continue)";
            asteroidMarker.setAsAsteroidEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);

        }
        else if (rarity2 < 25)
        {
            rarity2 = UnityEngine.Random.Range(0, 100);
            if (rarity2 > 50)
            {
                CRevent asteroidRandomEvent = new CRevent();
                asteroidRandomEvent.isTextEvent = true;
                asteroidRandomEvent.eventTitle = "Unknown Asteroid";
                asteroidRandomEvent.numberOfOptions = 2;
                asteroidRandomEvent.eventText = "We've detected several asteroids of unknown composition. We've ignored the thousands of smaller rocks, and set our eyes on a rather large asteroid in the middle. The ships computer should be able to navigate through, but there is a 50/50 chance of failure.";
                asteroidRandomEvent.option1 = "Salvage";
                asteroidRandomEvent.option2 = "ignore";
                asteroidRandomEvent.isLeave = true;
                asteroidRandomEvent.leaveOPtion = 2;
                asteroidRandomEvent.UnknownSound();
                asteroidRandomEvent.isGetItem = true;
                asteroidRandomEvent.getItemOption = 1;
                asteroidRandomEvent.thingToGenerate = "inventory_gem";
                asteroidRandomEvent.eventAnimation = "asteroidone";
                asteroidRandomEvent.afterText1 = "Despite small asteroids scratching the hull, we were able to salvage a few gems and minerals off the rock. (click anywhere to continue)";
                asteroidRandomEvent.afterText2 = "Your ship flies away from the asteroid, its untapped riches waiting for a more adventurous captain. (click anywhere to continue)";
                asteroidMarker.setAsAsteroidEvent(asteroidRandomEvent);
                addSurroundingEvent(asteroidMarker);
            }
            else
            {
                CRevent asteroidRandomEvent = new CRevent();
                asteroidRandomEvent.isTextEvent = true;
                asteroidRandomEvent.eventTitle = "Unknown Asteroid";
                asteroidRandomEvent.numberOfOptions = 2;
                asteroidRandomEvent.eventText = "We've detected several asteroids of unknown composition. We've ignored the thousands of smaller rocks, and set our eyes on a rather large asteroid in the middle. The ships computer should be able to navigate through, but there is a 50/50 chance of failure.";
                asteroidRandomEvent.option1 = "Salvage";
                asteroidRandomEvent.option2 = "ignore";
                asteroidRandomEvent.isLeave = true;
                asteroidRandomEvent.leaveOPtion = 2;
                asteroidRandomEvent.isGetItem = true;
                asteroidRandomEvent.UnknownSound();
                asteroidRandomEvent.isDamagePlayer = true;
                asteroidRandomEvent.damagePlayerOption = 1;
                asteroidRandomEvent.amountToDamage = 50;
                asteroidRandomEvent.eventAnimation = "asteroidone";

                asteroidRandomEvent.afterText1 = "Several small asteroids  bounce and scratch the hull. One particularly motivated rock tore a chunk out of our armor for 50 damage (Click anywhere to continue)";
                asteroidRandomEvent.afterText2 = "Your ship flies away from the asteroid, its untapped riches waiting for a more adventurous captain. (click anywhere to continue)";
                asteroidMarker.setAsAsteroidEvent(asteroidRandomEvent);
                addSurroundingEvent(asteroidMarker);
            }
        }
        // Checked only after addSurroundingEvent, so on a null return the marker is still in
        // surroundingEvents and only the caller's display step is skipped.
        if (StatsAndModiferManager.eventAlreadyUsed(asteroidMarker.theEvent.eventSaveName))
        {
            return null;
        }
        return asteroidMarker;
    }

    /// <summary>
    /// Builds and opens a scripted event by key: tutorial prompts, a rescue pod, a scripted fight,
    /// story encounters with comms, and the Earth shuttle. Nothing happens while an event is open
    /// or when the key itself is recorded as used. Most tutorial keys also stop once the tutorial
    /// is complete, and an unknown key does nothing.
    /// </summary>
    public static void GenerateAndRunEventByString(string str)
    {
        // This early check uses the key. A branch whose save name differs from its key, such as
        // "earth" saving as "shuttle", is still stopped later by setEvent's own save-name check.
        if (eventInProgress || StatsAndModiferManager.eventAlreadyUsed(str))
        {
            return;
        }
        if (str == "tutorialselectwalk")
        {
            if (TutorialManager.TutorialComplete())
            {
                return;
            }
            // Tutorial prompts share one pattern: a single-option text event whose only option
            // leaves, with the key as the save name so setEvent records it and the prompt appears
            // once.
            CRevent tutorialEvent = new CRevent();
            tutorialEvent.displaymouse = true;
            tutorialEvent.isTextEvent = true;
            tutorialEvent.eventTitle = "New Beginnings";
            tutorialEvent.numberOfOptions = 1;
            tutorialEvent.GoodSound();
            tutorialEvent.eventAnimation = "usemouse";
            tutorialEvent.isLeave = true;
            tutorialEvent.leaveOPtion = 1;

            tutorialEvent.eventText = "A brand new adventure begins for one intrepid life form. -All controls are done with the mouse!- Selecting crew with left click, direct crew with right click.";
            tutorialEvent.option1 = "Understood. Mouse Click to control";
            tutorialEvent.eventSaveName = str;
            setEvent(tutorialEvent);
        }
        else if (str == "tutorialboard")
        {
            if (TutorialManager.TutorialComplete())
            {
                return;
            }
            CRevent tutorialEvent = new CRevent();
            tutorialEvent.isTextEvent = true;
            tutorialEvent.eventTitle = "Getting on a ship";
            tutorialEvent.numberOfOptions = 1;
            tutorialEvent.GoodSound();
            tutorialEvent.eventAnimation = "tutorial";
            tutorialEvent.isLeave = true;
            tutorialEvent.leaveOPtion = 1;
            tutorialEvent.eventText = "To board your ship, place your crewmen in front of the ship. While selected, right click inside the ship's corridors.";
            tutorialEvent.option1 = "Understood. right click to board";
            tutorialEvent.eventSaveName = str;
            // Earlier tutorial arrows are cleared first, so only the arrows for the current step
            // stay on screen and in TutorialManager.
            TutorialManager.ClearArrows();
            TutorialArrow arrow = new TutorialArrow(2);
            PlanetManager.getship().AddChild(arrow);
            arrow.sortZ = 100;
            // Half the ship's height, plus half the arrow's height, plus one places the arrow's
            // edge one unit past the ship's edge, in the ship's local coordinates.
            arrow.y = (PlanetManager.getship().height / 2) + (arrow.height / 2) + 1;
            TutorialManager.AddTutorialArrow(arrow);
            setEvent(tutorialEvent);
        }
        else if (str == "tutorialmap")
        {
            if (TutorialManager.TutorialComplete())
            {
                return;
            }
            CRevent tutorialEvent = new CRevent();
            tutorialEvent.isTextEvent = true;
            tutorialEvent.eventTitle = "Using the starmap";
            tutorialEvent.numberOfOptions = 1;
            tutorialEvent.GoodSound();
            tutorialEvent.eventAnimation = "tutorial";
            tutorialEvent.isLeave = true;
            tutorialEvent.leaveOPtion = 1;
            tutorialEvent.eventText = "Using your starmap is very simple. If the engines are powered up, you simply click anywhere on the map, and off you go! For now there is a single star, TRENZALORE, that you can click.";
            tutorialEvent.option1 = "Understood. Click the starmap to move";
            tutorialEvent.eventSaveName = str;
            // Searches the stars for the one named "Trenzalore" and stops at the first match. If
            // there is none, the prompt still opens, just without an arrow.
            List<CRStarSystem> systems = UIManager.GetInstance().getAllStars();
            foreach (CRStarSystem system in systems)
            {
                if (system.name == "Trenzalore")
                {
                    UnityEngine.Debug.Log("found arrow");
                    TutorialArrow arr = new TutorialArrow(0);
                    arr.sortZ = 5.0f;
                    // The arrow becomes a child of the star's container, so it is positioned with
                    // the star's own x and y. The first sortZ value is overwritten after AddChild.
                    system.container.AddChild(arr);
                    arr.sortZ = 100;
                    // Sets y to system.y - system.height/2 - 1 - arr.height/2, which puts the
                    // arrow's edge one unit past the star's lower edge.
                    arr.y = (system.y -( system.height / 2));
                    arr.y -= (1 + (arr.height /2));
                    arr.x = system.x;
                    TutorialManager.AddTutorialArrow(arr);
                    break;
                }
            }
            // The second call changes nothing: either the first call opened the event and set
            // eventInProgress, or it was refused for a reason that still holds.
            setEvent(tutorialEvent);
            setEvent(tutorialEvent);

        }
        else if (str == "tutorialfire")
        {
            if (TutorialManager.TutorialComplete())
            {
                return;
            }
            CRevent tutorialEvent = new CRevent();
            tutorialEvent.isTextEvent = true;
            tutorialEvent.eventTitle = "Fire and Damage";
            tutorialEvent.numberOfOptions = 1;
            tutorialEvent.BadSound();
            tutorialEvent.eventAnimation = "tutorial";
            tutorialEvent.isLeave = true;
            tutorialEvent.leaveOPtion = 1;
            tutorialEvent.eventText = "Space is dangerous! Fires, hull leaks, and damaged stations are common. Select your crewmen, then click a fire or leak to repair it";
            tutorialEvent.option1 = "Understood. click to fix";
            tutorialEvent.eventSaveName = str;
            setEvent(tutorialEvent);
        }
        else if (str == "tutoriallandfall")
        {
            if (TutorialManager.TutorialComplete())
            {
                return;
            }
            CRevent tutorialEvent = new CRevent();
            tutorialEvent.isTextEvent = true;
            tutorialEvent.eventTitle = "Hard Landings";
            tutorialEvent.numberOfOptions = 1;
            tutorialEvent.BadSound();
            tutorialEvent.eventAnimation = "tutorial";
            tutorialEvent.isLeave = true;
            tutorialEvent.leaveOPtion = 1;
            tutorialEvent.eventText = "One crewmen has survived the crash. Search the nearby area for some way off this world.";
            tutorialEvent.option1 = "Understood";
            tutorialEvent.eventSaveName = str;
            setEvent(tutorialEvent);
        }
        else if (str == "tutorialai")
        {
            if (TutorialManager.TutorialComplete())
            {
                return;
            }
            CRevent tutorialEvent = new CRevent();
            tutorialEvent.isTextEvent = true;
            tutorialEvent.eventTitle = "Resources";
            tutorialEvent.numberOfOptions = 1;
            tutorialEvent.GoodSound();
            tutorialEvent.eventAnimation = "tutorial";
            tutorialEvent.isLeave = true;
            tutorialEvent.leaveOPtion = 1; //"Harvest" option will appear when a crewmen is selected.
            tutorialEvent.eventText = "You can have your crewmen begin searching for the 'scrap' resource to fix the ship. The 'Harvest' option is to the right, and only appear when a crewmen is selected. Remember - crewmen can only carry one item at a time and must drop it into the inventory before collecting more";
            tutorialEvent.option1 = "Understood";
            tutorialEvent.eventSaveName = str;
            TutorialManager.ClearArrows();
            // An arrow goes on every gather option of every crewman, because each crewman carries
            // its own options.
            foreach (Crewmen c in CrewmenManager.getAllCrewmen())
            {
                foreach(SELoption sel in c.getoptions())
                {
                    if (sel.isGather)
                    {
                        TutorialArrow arrow = new TutorialArrow(0);
                        sel.AddChild(arrow);
                        arrow.sortZ = 100;
                        // A negative offset of half each height plus one puts the arrow just past
                        // the option's lower edge.
                        arrow.y = -(sel.height / 2) - (arrow.height / 2) - 1;

                        TutorialManager.AddTutorialArrow(arrow);
                    }
                }
            }
            setEvent(tutorialEvent);
        }
        else if (str == "tutorialui")
        {
            if (TutorialManager.TutorialComplete())
            {
                return;
            }
            CRevent tutorialEvent = new CRevent();
            tutorialEvent.isTextEvent = true;
            tutorialEvent.eventTitle = "healing";
            tutorialEvent.numberOfOptions = 1;
            tutorialEvent.GoodSound();
            tutorialEvent.eventAnimation = "tutorial";
            tutorialEvent.isLeave = true;
            tutorialEvent.leaveOPtion = 1;
            tutorialEvent.eventText = "Your crewman is injured. Before searching for repair parts you should use a first aid kit in your inventory.";
            tutorialEvent.option1 = "Understood";
            tutorialEvent.eventSaveName = str;
            // The inventory hint is posted as a separate alert alongside the event panel.
            TextAlertManager.newPlatINVstring("Drag and drop the medkit below into the character portrait to the right. all Equipping is handled by dragging items onto your charactor portrait, or removing items from it. You can also rename them.");
            TutorialManager.ClearArrows();
            TutorialArrow arrow = new TutorialArrow(0);
            UI_Planets.Buttons().inventorybtn.AddChild(arrow);
            // Subtracting (half the arrow height - 2 - half the button height) moves y by half the
            // button height + 2 - half the arrow height from its starting value.
            arrow.y -= (arrow.height / 2) - 2 - UI_Planets.Buttons().inventorybtn.height / 2;
            TutorialManager.AddTutorialArrow(arrow);
            TutorialArrow arr = new TutorialArrow(0);
            UI_Planets.Buttons().crewbtn.AddChild(arr);
            arr.y -= (arrow.height / 2) - 2 - UI_Planets.Buttons().inventorybtn.height / 2;
            TutorialManager.AddTutorialArrow(arr);
            setEvent(tutorialEvent);
        }
        else if (str == "tutorialrep")
        {
            if (TutorialManager.TutorialComplete())
            {
                return;
            }
            CRevent tutorialEvent = new CRevent();
            tutorialEvent.isTextEvent = true;
            tutorialEvent.eventTitle = "Hull Leaks";
            tutorialEvent.numberOfOptions = 1;
            tutorialEvent.GoodSound();
            tutorialEvent.eventAnimation = "tutorial";
            tutorialEvent.isLeave = true;
            tutorialEvent.leaveOPtion = 1;
            tutorialEvent.eventText = "Hull leaks, fires, and broken stations should always be repaired as quickly as possible. Especially if you want to leave this planet";
            tutorialEvent.option1 = "Understood. Fix the ship";
            tutorialEvent.eventSaveName = str;
            TutorialManager.ClearArrows();
            // Arrows go on the first station and the first leak of ship 0, so this key assumes
            // that ship has at least one of each.
            TutorialArrow arrow = new TutorialArrow(2);
            ShipManager.getShipByIndex(0).getAllStations()[0].AddChild(arrow);
            arrow.sortZ = 100;
            arrow.y = (ShipManager.getShipByIndex(0).getAllStations()[0].height / 2) + (arrow.height / 2) + 1;
            TutorialManager.AddTutorialArrow(arrow);
            TutorialArrow arr = new TutorialArrow(2);
            ShipManager.getShipByIndex(0).leaks[0].AddChild(arr);
            arr.sortZ = 100;
            arr.y = (ShipManager.getShipByIndex(0).getAllStations()[0].height / 2) + (arr.height / 2) + 1;
            TutorialManager.AddTutorialArrow(arr);
            setEvent(tutorialEvent);
        }
        else if (str == "tutorialinstalll")
        {
            if (TutorialManager.TutorialComplete() || StatsAndModiferManager.eventAlreadyUsed(str))
            {
                return;
            }
            CRevent tutorialEvent = new CRevent();
            tutorialEvent.isTextEvent = true;
            tutorialEvent.eventTitle = "Basic Needs";
            tutorialEvent.numberOfOptions = 1;
            tutorialEvent.GoodSound();
            tutorialEvent.eventAnimation = "tutorial";
            tutorialEvent.isLeave = true;
            tutorialEvent.leaveOPtion = 1;
            tutorialEvent.eventText = "Crewmen need food and sleep to survive. You can install those stations from the fleet management screen. You can drag and position them freely on your ships.";
            tutorialEvent.option1 = "Understood. Install inventory stations";
            tutorialEvent.eventSaveName = str;
            TutorialManager.ClearArrows();
            TutorialArrow arrow = new TutorialArrow(0);
            arrow.sortZ = 100;
            TutorialManager.AddTutorialArrow(arrow);
            setEvent(tutorialEvent);
        }
        else if (str == "tutorialpower")
        {
            if (TutorialManager.TutorialComplete())
            {
                return;
            }
            CRevent tutorialEvent = new CRevent();
            tutorialEvent.isTextEvent = true;
            tutorialEvent.eventTitle = "Basic Needs";
            tutorialEvent.numberOfOptions = 1;
            tutorialEvent.GoodSound();
            tutorialEvent.eventAnimation = "tutorial";
            tutorialEvent.isLeave = true;
            tutorialEvent.leaveOPtion = 1;

            tutorialEvent.eventText = "Power allocation is critical to managing a fleet. You can allocate power to the 'station' area (bottom left) to power up installed stations which share that new energy pool. The 'engines' option increases engine speed, and the 'weapons' area powers up guns.";
            tutorialEvent.option1 = "Understood. Add power to the 'station' area";
            tutorialEvent.eventSaveName = str;
            setEvent(tutorialEvent);
        }
        else if (str == "tutorialPod")
        {
            // Unlike the tutorial prompts, this has no tutorial-complete check; it opens whenever
            // the key and save name are unused.
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Damaged Pod";
            asteroidRandomEvent.numberOfOptions = 1;
            asteroidRandomEvent.eventAnimation = "pod";
            asteroidRandomEvent.MysteriousSound();
            asteroidRandomEvent.eventText = "Scanners have detected a damaged pod drifting through space. There appears to be a life sign aboard in stasis. The pod is badly damaged and may explode. We could rescue the occupant, but risk severe damage to our ship.";
            asteroidRandomEvent.option1 = "Rescue";
            asteroidRandomEvent.isLeave = true;
            asteroidRandomEvent.isGenerateRandomCrewman = true;
            asteroidRandomEvent.isUnique = false;
            asteroidRandomEvent.generateCrewmanOption = 1;
            asteroidRandomEvent.thingToGenerate = "human";
            // Only a roll of exactly 98 out of 0 to 99 makes the occupant a suna, a 1% chance;
            // otherwise the occupant is human.
            if (UnityEngine.Random.Range(0, 100) == 98)
            {
                asteroidRandomEvent.thingToGenerate = "suna";
            }

            asteroidRandomEvent.eventSaveName = "tutorialPod";
            asteroidRandomEvent.afterText1 = "Rescue attempt successful! New crewmate added (Press anywhere to continue).";
            setEvent(asteroidRandomEvent);
        }

        else if (str == "tutorialCom2")
        {
            if (StatsAndModiferManager.eventAlreadyUsed("tutorialCom2"))
            {
                return;
            }
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.eventSaveName = "tutorialCom2";
            string combat1 = "enemy_pirate_fighter";
            string combat2 = "enemy_pirate_fighter";
            List<string> combatants = new List<string>();
            combatants.Add(combat1);
            combatants.Add(combat2);
            // Two pirate fighters, created with the hostile flag set.
            asteroidRandomEvent.setAsEnemyEvent(combatants, true);
            setEvent(asteroidRandomEvent);
            // The tactical pause also stops rollForAlienEncounter from spawning anything until it
            // is lifted.
            PauseManager.tacticalPause = true;
            // Recorded as complete right away, on top of the record setEvent makes, so the key
            // cannot run again.
            StatsAndModiferManager.addEventComplete("tutorialCom2");
        }
        else if (str == "tutorialequip")
        {
            if (TutorialManager.TutorialComplete())
            {
                return;
            }
            CRevent tutorialEvent = new CRevent();
            tutorialEvent.isTextEvent = true;
            tutorialEvent.eventTitle = "Weapons";
            tutorialEvent.numberOfOptions = 1;
            tutorialEvent.GoodSound();
            tutorialEvent.eventAnimation = "tutorial";
            tutorialEvent.isLeave = true;
            tutorialEvent.leaveOPtion = 1;
            tutorialEvent.eventText = "All ships have slots to equip guns. Space is dangerous and you'll want to be ready. Drag and drop guns from the fleet management screen to their slots";
            tutorialEvent.option1 = "Understood. drag and drop";
            tutorialEvent.eventSaveName = str;
            setEvent(tutorialEvent);
        }

        else if (str == "tutorialdisembark")
        {
            if (TutorialManager.TutorialComplete())
            {
                return;
            }
            CRevent tutorialEvent = new CRevent();
            tutorialEvent.isTextEvent = true;
            tutorialEvent.eventTitle = "Leaving your ship";
            tutorialEvent.numberOfOptions = 1;
            tutorialEvent.GoodSound();
            tutorialEvent.eventAnimation = "tutorial";
            tutorialEvent.isLeave = true;
            tutorialEvent.leaveOPtion = 1;
            tutorialEvent.eventText = "You can disembark crewmen from the ship by selecting them, and then clicking outside of the ship. Disembark a crewmen, and see if you can find out where to take your ship next.";
            tutorialEvent.option1 = "Understood.";
            tutorialEvent.eventSaveName = str;
            setEvent(tutorialEvent);

        }
        else if (str == "tutorialtrade")
        {
            if (TutorialManager.TutorialComplete())
            {
                return;
            }
            CRevent tutorialEvent = new CRevent();
            tutorialEvent.isTextEvent = true;
            tutorialEvent.eventTitle = "Trade";
            tutorialEvent.numberOfOptions = 1;
            tutorialEvent.GoodSound();
            tutorialEvent.eventAnimation = "tutorial";
            tutorialEvent.isLeave = true;
            tutorialEvent.leaveOPtion = 1;
            tutorialEvent.eventText = "There are some stores to the far right. It's a good idea to see what's for sale before leaving. You can carry many items, and there is additional storage in your fleet's inventory.";
            tutorialEvent.option1 = "Understood.";
            tutorialEvent.eventSaveName = str;
            setEvent(tutorialEvent);
        }

        else if (str == "tutship")
        {
            if (TutorialManager.TutorialComplete())
            {
                return;
            }
            CRevent asteroidRandomEvent = new CRevent();

            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Abandoned ship";
            asteroidRandomEvent.numberOfOptions = 1;
            asteroidRandomEvent.MysteriousSound();
            asteroidRandomEvent.eventAnimation = "distress";
            asteroidRandomEvent.addsShip = true;
            asteroidRandomEvent.addSHipOption = 1;
            // Option 1 adds a human fighter to the fleet; the separate alert explains how to
            // scroll through the fleet.
            asteroidRandomEvent.thingToGenerate = "human_fighter1";
            asteroidRandomEvent.eventText = "An abandoned fighter craft! The crew is missing. Perhaps a victim of our mysterious attackers? You can put crewmen into the ship from the ship management screen at the top, and view the ship by clicking the left/right toggles at the bottom of the main view.";
            asteroidRandomEvent.option1 = "Understood - new ship added to fleet";

            asteroidRandomEvent.eventSaveName = str;
            TextAlertManager.newSingleStringAlert("You can scroll your fleet by clicking the left/right arrows by your ships name at the bottom");
            setEvent(asteroidRandomEvent);
        }
        else if (str == "abductdam")
        {
            CommData data = new CommData();
            data.portrait = new Portrait();
            // Comms content comes from a dialogue XML document. path is an XPath prefix that ends
            // at the opening quote of an @id predicate, and dialoagueForId receives the id
            // together with the document and path.
            data.document = "Assets/Resources/TextFiles/commdialogue.xml";
            data.path = "//NPCS/talkers/dialogue[@id='";
            data.portrait.setupAnimations("portrait_abductor");
            data.dialoagueForId("ntabduct", data.document, data.path);
            UI_Comms comms = new UI_Comms(data);
            // The comms panel goes straight onto the stage at sortZ 1000, above the event panel's
            // 105, without passing through setEvent.
            Futile.stage.AddChild(comms);
            comms.sortZ = 1000;
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.NemesisSound();
            string combat1 = "enemy_abductors_weak";
            List<string> combatants = new List<string>();
            combatants.Add(combat1);
            // Created with the hostile flag false, the same parameter that getNewCombatEvent fills
            // from its reputation roll.
            asteroidRandomEvent.setAsEnemyEvent(combatants, false);

            setEvent(asteroidRandomEvent);
        }
        else if (str == "finale")
        {

            CommData data = new CommData();
            data.portrait = new Portrait();
            data.document = "Assets/Resources/TextFiles/commdialogue.xml";
            data.path = "//NPCS/talkers/dialogue[@id='";
            data.portrait.setupAnimations("portrait_general");
            data.name = "The General";
            data.dialoagueForId("thegeneral", data.document, data.path);
            UI_Comms comms = new UI_Comms(data);
            Futile.stage.AddChild(comms);
            comms.sortZ = 1000;
            CRevent asteroidRandomEvent = new CRevent();
            string combat1 = "enemy_experiment";
            List<string> combatants = new List<string>();
            combatants.Add(combat1);
            asteroidRandomEvent.setAsEnemyEvent(combatants, false);
            asteroidRandomEvent.NemesisSound();
            setEvent(asteroidRandomEvent);

        }

        else if (str == "reinforcements")
        {

            CommData data = new CommData();
            data.portrait = new Portrait();
            data.document = "Assets/Resources/TextFiles/commdialogue.xml";
            data.path = "//NPCS/talkers/dialogue[@id='";
            data.portrait.setupAnimations("portrait_tradeco");
            data.name = "Trade Co";
            data.dialoagueForId("finaltradeco", data.document, data.path);
            UI_Comms comms = new UI_Comms(data);
            Futile.stage.AddChild(comms);
            comms.sortZ = 1000;
            // No event object is built here. This key only opens comms and switches to the trade
            // music, so eventInProgress is untouched.
            CRSoundManager.PlaySoundEffectThenMusic("combat_transition trade co", "combat_trade co");
        }

        else if (str == "earth")
        {
            CRevent earthEvent = new CRevent();
            earthEvent.isTextEvent = true;
            earthEvent.eventTitle = "Old Technology";
            earthEvent.numberOfOptions = 1;
            earthEvent.eventAnimation = "distress";
            earthEvent.addsShip = true;
            earthEvent.GoodSound();
            earthEvent.addSHipOption = 1;
            earthEvent.thingToGenerate = "spaceshuttle";
            earthEvent.eventText = "Earth is notorious for its orbital garbage. We've stumbled on an ancient earth vessel. It apears to be in working order. We've added it to our fleet.";
            earthEvent.option1 = "Understood.";
            // Saved as "shuttle", so the key "earth" never matches the early used-check, but
            // setEvent refuses a second run once "shuttle" is recorded.
            earthEvent.eventSaveName = "shuttle";
            setEvent(earthEvent);
        }
    }
    /// <summary>
    /// Builds one random non-combat encounter near shipmarker, placed the same way as by the other
    /// builders. A roll from 0 to 799 picks a band of about 25 to 33 values, each between 3% and
    /// 4%. Several one-time events return null up front when their save name is recorded, and a
    /// final check returns null when no event was set or its name is recorded. Built markers are
    /// registered before that final check.
    /// </summary>
    public static EventMarker getRandomNonComEvent(Vector2 shipmarker, float radius)
    {
        int rarity = UnityEngine.Random.Range(0, 100);
        EventMarker asteroidMarker = new EventMarker();
        asteroidMarker.x = 5 + UnityEngine.Random.Range(0f, radius / 2f);
        asteroidMarker.y = 5 + UnityEngine.Random.Range(0f, radius / 2f);
        if (UnityEngine.Random.Range(0, 100) > 50)
        {
            asteroidMarker.x = asteroidMarker.x * -1;
        }
        if (UnityEngine.Random.Range(0, 100) > 50)
        {
            asteroidMarker.y = asteroidMarker.y * -1;
        }
        asteroidMarker.x = asteroidMarker.x + shipmarker.x;
        asteroidMarker.y = asteroidMarker.y + shipmarker.y;

        int rarity2;
        // The bands are tested from the top down. Events that check their save name before
        // building return without ever registering a marker.
        rarity2 = UnityEngine.Random.Range(0, 800);
        // Top band, 775 to 799. This band and the next share the save name "asteroidmagic" with
        // the asteroid event of that name.
        if (rarity2 >= 775)
        {
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "I, Slujj";
            asteroidRandomEvent.numberOfOptions = 2;
            asteroidRandomEvent.eventText = "'Robots are where the money is at!' We've found a trader going by the name of Slujj. He's selling robots without a permit, which break down after a year automatically. He is offering a cut of sales for you to keep quiet.";
            asteroidRandomEvent.option1 = "Take the cut";
            asteroidRandomEvent.option2 = "Report him";
            asteroidRandomEvent.moneyOption = 1;
            asteroidRandomEvent.isGenerateRandomCrewman = true;
            asteroidRandomEvent.generateCrewmanOption = 2;
            asteroidRandomEvent.thingToGenerate = "robot";
            asteroidRandomEvent.isGetMoney = true;
            // For money events amountToDamage carries the amount paid, here 500 on option 1;
            // option 2 adds a robot crewman instead.
            asteroidRandomEvent.amountToDamage = 500;
            asteroidRandomEvent.eventSaveName = "asteroidmagic";
            asteroidRandomEvent.eventAnimation = "mudd";
            asteroidRandomEvent.MysteriousSound();
            asteroidRandomEvent.afterText1 = "'Thank you captain, you're truly noble creature!' You've received $500dy from Slujj";
            asteroidRandomEvent.afterText2 = "'Oh captain, You've stabbed my heart!' You've also taken a robot, sans defects.";

            asteroidMarker.setAsAsteroidEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 >= 750 && rarity2 < 775)
        {
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Slujj's Women";
            asteroidRandomEvent.numberOfOptions = 2;
            asteroidRandomEvent.eventText = "'Greetings captain! Looking for a wife?' We've found a trader going by the name of Slujj. It would appear He 'sells' marriages to the various captains that pass by. It's slavery, which the United Human Colonies has outlawed. We could report him, or we could blackmail him for a share.";
            asteroidRandomEvent.option1 = "Blackmail him";
            asteroidRandomEvent.option2 = "Report him";
            asteroidRandomEvent.moneyOption = 1;
            asteroidRandomEvent.isGetItem = true;
            asteroidRandomEvent.getItemOption = 2;
            asteroidRandomEvent.thingToGenerate = "inventory_overloader";
            asteroidRandomEvent.isGetMoney = true;
            // Blackmail on option 1 pays 2000, and reporting on option 2 gives the item.
            asteroidRandomEvent.amountToDamage = 2000;
            asteroidRandomEvent.eventSaveName = "asteroidmagic";
            asteroidRandomEvent.eventAnimation = "mudd";
            asteroidRandomEvent.MysteriousSound();
            asteroidRandomEvent.afterText1 = "'Ah scum after my own heart!' You've received $2000dy from Slujj";
            asteroidRandomEvent.afterText2 = "'Be reasonable captain!' You've also taken Slujj's only weapon, an Overloader.";

            asteroidMarker.setAsAsteroidEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 >= 725 && rarity2 < 750)
        {
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "A Mysterious mist";
            asteroidRandomEvent.numberOfOptions = 1;
            asteroidRandomEvent.eventAnimation = "nebula";
            asteroidRandomEvent.BadSound();
            asteroidRandomEvent.eventText = "We've discovered a strange mist in front of us. We could easily pass around it, but it may have some positive effects for our ships. Should we attempt it?";
            asteroidRandomEvent.isGiveCondition = true;
            asteroidRandomEvent.conditionOption = 1;
            asteroidRandomEvent.isLeave = true;
            asteroidRandomEvent.leaveOPtion = 2;
            asteroidRandomEvent.condition = new ShipConditions();
            asteroidRandomEvent.condition.name = "hidden";
            // Gives a hidden condition with cooldown 120; needsNebula makes the marker count
            // toward NebulaField.
            asteroidRandomEvent.condition.isHidden = true;
            asteroidRandomEvent.condition.cooldown = 120;
            asteroidRandomEvent.condition.imageString = "flipicon";
            asteroidRandomEvent.condition.amount = 1;
            asteroidRandomEvent.eventSaveName = "hideanom";
            asteroidRandomEvent.option1 = "Pass Through";
            asteroidRandomEvent.option2 = "Leave it";

            asteroidRandomEvent.afterText1 = "Amazing! We no longer show up on sensors! Enemies might find our engine signatures but during combat they will be unable to target us (Press anywhere to continue.)";
            asteroidRandomEvent.afterText2 = "It's for the best. Winners don't do strange mists. (Press anywhere to continue.)";
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            asteroidMarker.needsNebula = true;
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 > 690 && rarity2 < 720)
        {
            // Checked before anything is built, so a used minefield returns null without
            // registering a marker.
            if (StatsAndModiferManager.eventAlreadyUsed("minefield"))
            {
                return null;
            }
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Minefield";
            asteroidRandomEvent.numberOfOptions = 2;
            asteroidRandomEvent.eventSaveName = "minefield";
            asteroidRandomEvent.eventText = "When battling the old Empire, the various sentient species of the galaxy would put up elaborate mine fields to prevent the Empire from taking back territory. Some of those mines still exists, and they're armed";
            asteroidRandomEvent.option1 = "Hold tight...";
            asteroidRandomEvent.isDamagePlayer = true;
            asteroidRandomEvent.damagePlayerOption = 1;
            asteroidRandomEvent.BadSound();
            asteroidRandomEvent.amountToDamage = 25;
            asteroidRandomEvent.eventAnimation = "mines";

            asteroidRandomEvent.afterText1 = "Unfortunatly we were unable to get through the minefield unscathed. We've taken 25 damage. (click anywhere to continue)";
            asteroidMarker.setAsAsteroidEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);

        }
        else if (rarity2 > 660 && rarity2 <= 690)
        {
            if (StatsAndModiferManager.eventAlreadyUsed("temporalstone"))
            {
                return null;
            }
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Temporal Stone";
            asteroidRandomEvent.numberOfOptions = 2;
            asteroidRandomEvent.eventText = "We've discovered an odd pocket of space that seems to shift time around it. Inside we have found a stone. When given to a crewmen as an augment, it will allow them to sometimes see the fabric of space time. This crewmen would be able to sometimes see the future, and dodge attacks!";
            asteroidRandomEvent.option1 = "What a stone!";
            asteroidRandomEvent.isGetItem = true;
            asteroidRandomEvent.GoodSound();
            asteroidRandomEvent.getItemOption = 1;
            asteroidRandomEvent.thingToGenerate = "inventory_psychic";
            asteroidRandomEvent.eventSaveName = "temporalstone";
            asteroidRandomEvent.eventAnimation = "gravwell";
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 > 630 && rarity2 <= 660)
        {
            if (StatsAndModiferManager.eventAlreadyUsed("humanderelict2"))
            {
                return null;
            }
            CRevent asteroidRandomEvent = new CRevent();
            string exploreString = "humanderelict2";
            asteroidRandomEvent.setAsExplorable("Derelict Station", "Ages ago mankind had hundreds of small star bases managing massive subspace gates. Today they are only useful to those hoping to find valuable scrap", exploreString, "humanderelict2");
            asteroidRandomEvent.numberOfOptions = 2;

            asteroidRandomEvent.option1 = "Board";
            asteroidRandomEvent.MysteriousSound();
            asteroidRandomEvent.isExplore = true;
            asteroidRandomEvent.exploreOPtion = 1;
            asteroidRandomEvent.eventAnimation = "derelict";
            asteroidRandomEvent.option2 = "leave";
            asteroidRandomEvent.isLeave = true;
            asteroidRandomEvent.leaveOPtion = 2;
            asteroidRandomEvent.eventSaveName = "humanderelict2";
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 > 600 && rarity2 <= 630)
        {
            // An integer roll from 0 to 3 picks both the fighter's race and the save-name suffix,
            // so each of the four abandoned fighters can be found once. A roll whose suffix is
            // already used returns null without a marker.
            int roll = UnityEngine.Random.Range(0, 4);
            if (StatsAndModiferManager.eventAlreadyUsed("newship" + roll))
            {
                return null;
            }
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Abandoned ship";
            asteroidRandomEvent.numberOfOptions = 1;
            asteroidRandomEvent.eventAnimation = "distress";
            asteroidRandomEvent.addsShip = true;
            asteroidRandomEvent.addSHipOption = 1;
            asteroidRandomEvent.GoodSound();
            if (roll == 0)
            {
                asteroidRandomEvent.thingToGenerate = "suna_fighter";
            }
            else if (roll == 1)
            {
                asteroidRandomEvent.thingToGenerate = "kaidun_fighter";
            }
            else if (roll == 2)
            {
                asteroidRandomEvent.thingToGenerate = "anoa_fighter";
            }
            else if (roll >= 3)
            {
                asteroidRandomEvent.thingToGenerate = "kursha_fighter";
            }
            asteroidRandomEvent.eventText = "We've stumbled on a small fighter craft stuck in the anomaly. The crew is missing, but the ship seems to be pristine. We've added it to our fleet.";
            asteroidRandomEvent.option1 = "Understood.";
            asteroidRandomEvent.eventSaveName = "newship" + roll;
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            asteroidMarker.needsNebula = true;
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 >= 570 && rarity2 < 600)
        {
            if (StatsAndModiferManager.eventAlreadyUsed("ark1"))
            {
                return null;
            }
            CRevent asteroidRandomEvent = new CRevent();
            string exploreString = "ark1";
            asteroidRandomEvent.setAsExplorable("Lost Ark", "Ages ago mankind had hundreds of small star bases managing massive subspace gates. Today they are only useful to those hoping to find valuable scrap", exploreString, "ark1");
            asteroidRandomEvent.numberOfOptions = 2;

            asteroidRandomEvent.option1 = "Board";
            asteroidRandomEvent.isExplore = true;
            asteroidRandomEvent.exploreOPtion = 1;
            asteroidRandomEvent.eventAnimation = "ark";
            asteroidRandomEvent.option2 = "leave";
            asteroidRandomEvent.isLeave = true;
            asteroidRandomEvent.leaveOPtion = 2;
            asteroidRandomEvent.MysteriousSound();
            asteroidRandomEvent.eventSaveName = "ark1";
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 > 540 && rarity2 < 570)
        {
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Radiation Effects";
            asteroidRandomEvent.numberOfOptions = 1;
            asteroidRandomEvent.eventAnimation = "geiger";
            asteroidRandomEvent.eventText = "We've passed through a very intense field of radiation. The exposure has completely bypassed our defenses, affecting all of our crewmen. Healing the poisoning is simple, but all of our crewmen have lost any extra hair, fins, or spots.";
            asteroidRandomEvent.option1 = "Doesn't seem healthy";
            asteroidRandomEvent.BadSound();
            // Option 1 removes hair from all crewmen; needsNebula ties the marker to the nebula
            // flag and visual.
            asteroidRandomEvent.killsHair = true;
            asteroidRandomEvent.killHairOption = 1;
            asteroidRandomEvent.eventSaveName = "killhair";
            asteroidMarker.needsNebula = true;
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 > 510 && rarity2 <= 540)
        {
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Gender Swap";
            asteroidRandomEvent.numberOfOptions = 1;
            asteroidRandomEvent.eventAnimation = "genders";
            asteroidRandomEvent.eventText = "Our fleet has been bombarded by unknown energy. It has altered the DNA and chromosomes of our crew, completely swapping them to the opposite gender.";
            asteroidRandomEvent.option1 = "That's awkward";
            asteroidRandomEvent.MysteriousSound();
            asteroidRandomEvent.swapsGenders = true;
            asteroidRandomEvent.swapGenderOption = 1;
            asteroidRandomEvent.eventSaveName = "genders";
            asteroidMarker.needsNebula = true;
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 > 480 && rarity2 <= 510)
        {
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Clone Pod";
            asteroidRandomEvent.numberOfOptions = 1;
            asteroidRandomEvent.eventAnimation = "hand";
            asteroidRandomEvent.eventText = "We've uncovered an advanced pod for an ancient race. When the captian touched the pod it activated in a bright flash. A perfect clone of the captain was produced! The pod is damaged it seems. This clone wouldn't live very long.";
            asteroidRandomEvent.option1 = "Take it on board";
            asteroidRandomEvent.option2 = "Put it out of its misery";
            asteroidRandomEvent.isLeave = true;
            asteroidRandomEvent.leaveOPtion = 2;
            asteroidRandomEvent.MysteriousSound();
            asteroidRandomEvent.isGenerateRandomCrewman = true;
            asteroidRandomEvent.generateCrewmanOption = 1;
            // isUnique is true here, while the pod events set it to false.
            asteroidRandomEvent.isUnique = true;
            asteroidRandomEvent.thingToGenerate = "cloner";

            asteroidRandomEvent.eventSaveName = "clone";
            asteroidRandomEvent.afterText1 = "We've taken the clone onboard. It seems happy to have a chance to live (Press anywhere to continue).";
            asteroidRandomEvent.afterText2 = "The Clone slowly passes away, a single tear sliding down its cheek (Press anywhere to continue).";
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 > 450 && rarity2 <= 480)
        {
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Scrambled";
            asteroidRandomEvent.numberOfOptions = 1;
            asteroidRandomEvent.eventAnimation = "gravwell";
            asteroidRandomEvent.BadSound();
            asteroidRandomEvent.scrambleOption = 1;
            asteroidRandomEvent.eventText = "Locan phenomena have scrambled our starmap. It is having a hard time coordinating the data between sub space and true space.This will effect laying courses for a little while.";
            asteroidRandomEvent.option1 = "Understood";
            asteroidRandomEvent.scrambles = true;
            // There are ten possible save names, scramble0 to scramble9. The final check drops the
            // marker when the rolled suffix is already recorded, so repeats get rarer as suffixes
            // are used up.
            asteroidRandomEvent.eventSaveName = "scramble" + UnityEngine.Random.Range(0, 10);
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 >= 420 && rarity2 < 450)
        {
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Inertia modifer";
            asteroidRandomEvent.numberOfOptions = 1;
            asteroidRandomEvent.eventAnimation = "gravwell";
            asteroidRandomEvent.GoodSound();
            asteroidRandomEvent.eventText = "We've pass through a strange field which has sped up the fleet. The bonus in speed will not last long however.";
            asteroidRandomEvent.isGiveCondition = true;
            asteroidRandomEvent.conditionOption = 1;
            asteroidRandomEvent.condition = new ShipConditions();
            asteroidRandomEvent.condition.name = "speed";
            asteroidRandomEvent.condition.isSpeed = true;
            asteroidRandomEvent.condition.cooldown = 120;
            asteroidRandomEvent.condition.imageString = "flipicon";
            // Speed uses amount -1 where the slowing conditions use 1, and it shares the
            // "slowanom" save name with them.
            asteroidRandomEvent.condition.amount = -1;
            asteroidRandomEvent.eventSaveName = "slowanom";
            asteroidRandomEvent.option1 = "understood";
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            asteroidMarker.needsNebula = true;
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 >= 390 && rarity2 < 420)
        {
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Dangerous Space Time";
            asteroidRandomEvent.numberOfOptions = 1;
            asteroidRandomEvent.eventAnimation = "gravwell";
            asteroidRandomEvent.BadSound();
            asteroidRandomEvent.eventText = "We've pass through a strange field which has slowed the fleet. It should wear off soon.";
            asteroidRandomEvent.isGiveCondition = true;
            asteroidRandomEvent.conditionOption = 1;
            asteroidRandomEvent.condition = new ShipConditions();
            asteroidRandomEvent.condition.name = "slow";
            asteroidRandomEvent.condition.isSlow = true;
            asteroidRandomEvent.condition.cooldown = 120;
            asteroidRandomEvent.condition.imageString = "flipicon";
            asteroidRandomEvent.condition.amount = 1;
            asteroidRandomEvent.eventSaveName = "slowanom";
            asteroidRandomEvent.option1 = "understood";
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            asteroidMarker.needsNebula = true;
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 >= 360 && rarity2 < 390)
        {

            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Settled Asteroid";
            asteroidRandomEvent.numberOfOptions = 1;
            asteroidRandomEvent.eventAnimation = "liveast";
            asteroidRandomEvent.UnknownSound();
            // Landing on option 1 gives nothing but afterText1, and option 2 leaves.
            asteroidRandomEvent.isNOthing = true;
            asteroidRandomEvent.nothingOption = 1;
            asteroidRandomEvent.eventText = "What an amazing sight! This asteroid has been colonized by an entrepid group of peaceful settlers. They've been able to work with the limited atmosphere of the asteroid itself, creating a paradise.";
            asteroidRandomEvent.option1 = "Land";
            asteroidRandomEvent.isLeave = true;
            asteroidRandomEvent.leaveOPtion = 2;
            asteroidRandomEvent.option2 = "Leave";
            asteroidRandomEvent.eventSaveName = "liveast";


            asteroidRandomEvent.afterText1 = "Catastrophic failure captain. It would appear our engines have ignited the fragile atmosphere, engulfing the rock into flames. There is nothing left of the colony or the people living on it. (Press anywhere to continue.)";
            asteroidRandomEvent.afterText2 = "We've turned away from Eden. Your curiosity will never bear fruit . (Press anywhere to continue.)";
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 >= 330 && rarity2 < 360)
        {
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Damaged Pod";
            asteroidRandomEvent.numberOfOptions = 1;
            asteroidRandomEvent.eventAnimation = "pod";
            asteroidRandomEvent.UnknownSound();
            asteroidRandomEvent.eventText = "Scanners have detected a damaged pod drifting through space. There appears to be a life sign aboard in stasis. The pod is badly damaged and may explode. We could rescue the occupant, but risk severe damage to our ship.";
            asteroidRandomEvent.option1 = "Rescue";
            asteroidRandomEvent.option2 = "Leave It";
            asteroidRandomEvent.isLeave = true;
            asteroidRandomEvent.leaveOPtion = 2;
            asteroidRandomEvent.isGenerateRandomCrewman = true;
            asteroidRandomEvent.generateCrewmanOption = 1;
            asteroidRandomEvent.thingToGenerate = "human";
            // Integer roll from 0 to 89: human (0-19) and suna (20-39) are 20/90 each, and anoa,
            // kursha, kaidun, bashien and drone are 10/90 each. The save name becomes "pod" plus
            // the species, so each species is rescued at most once.
            int randomval = UnityEngine.Random.Range(0, 90);
            if (randomval < 20)
            {
                asteroidRandomEvent.thingToGenerate = "human";
            }
            else if (randomval >= 20 && randomval < 40)
            {
                asteroidRandomEvent.thingToGenerate = "suna";
            }
            else if (randomval >= 40 && randomval < 50)
            {
                asteroidRandomEvent.thingToGenerate = "anoa";
            }
            else if (randomval >= 50 && randomval < 60)
            {
                asteroidRandomEvent.thingToGenerate = "kursha";
            }
            else if (randomval >= 60 && randomval < 70)
            {
                asteroidRandomEvent.thingToGenerate = "kaidun";
            }
            else if (randomval >= 70 && randomval < 80)
            {
                asteroidRandomEvent.thingToGenerate = "bashien";
            }
            else if (randomval >= 80 && randomval < 90)
            {
                asteroidRandomEvent.thingToGenerate = "drone";
            }

            asteroidRandomEvent.eventSaveName = "pod" + asteroidRandomEvent.thingToGenerate;
            asteroidRandomEvent.afterText1 = "Rescue attempt successful! New crewmate added (Press anywhere to continue).";
            asteroidRandomEvent.afterText2 = "Rescue attempt failed. Pod offline. (Press anywhere to continue).";
            // 49% of pods are the exploding variant. Its name gains "dmg" so it is tracked apart
            // from the rescue, no crewman is generated, and option 1 deals 20 damage with the
            // failure text.
            if (UnityEngine.Random.Range(0, 100) > 50)
            {
                asteroidRandomEvent.eventSaveName = asteroidRandomEvent.eventSaveName + "dmg";
                asteroidRandomEvent.afterText1 = "Rescue attempt failed. Pod Exploded. 20 damage to ship. (Press anywhere to continue).";
                asteroidRandomEvent.isGenerateRandomCrewman = false;
                asteroidRandomEvent.generateOption = 0;
                asteroidRandomEvent.isDamagePlayer = true;
                asteroidRandomEvent.damagePlayerOption = 1;
                asteroidRandomEvent.amountToDamage = 20;
            }
            asteroidRandomEvent.isUnique = false;
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 >= 297 && rarity2 < 330)
        {
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Hull Leak";
            asteroidRandomEvent.numberOfOptions = 1;
            asteroidRandomEvent.BadSound();
            asteroidRandomEvent.eventAnimation = "hullleak";
            asteroidRandomEvent.leakLeadShip = true;
            asteroidRandomEvent.leakLeadShipOption = 1;
            asteroidRandomEvent.eventText = "Even the smallest speck of debris can cause catastrophic damage when traveling at incredible speeds. Hull leak on our command ship!";
            asteroidRandomEvent.option1 = "Yikes!";
            asteroidRandomEvent.eventSaveName = "hullleak";
            // The suffix runs from 0 to 2, allowing up to three hull-leak events.
            asteroidRandomEvent.eventSaveName = asteroidRandomEvent.eventSaveName + UnityEngine.Random.Range(0, 3);
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            asteroidMarker.needsNebula = true;
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 >= 264 && rarity2 < 297)
        {
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Unknown Worm Hole";
            asteroidRandomEvent.numberOfOptions = 1;
            asteroidRandomEvent.BadSound();
            asteroidRandomEvent.eventAnimation = "gravwell";
            asteroidRandomEvent.isWormhole = true;
            asteroidRandomEvent.wormholeOption = 1;
            asteroidRandomEvent.eventText = "Uh oh, we've hit a rogue worm hole! It has the potential to dump our fleet anywhere in the galaxy. Be prepared for anything!";
            asteroidRandomEvent.option1 = "Understood.";
            asteroidRandomEvent.eventSaveName = "wormhole";
            // The suffix runs from 0 to 9, the same scheme as scramble.
            asteroidRandomEvent.eventSaveName = asteroidRandomEvent.eventSaveName + UnityEngine.Random.Range(0, 10);
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            asteroidMarker.needsNebula = true;
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 >= 231 && rarity2 < 264)
        {
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Brain Slug";
            asteroidRandomEvent.numberOfOptions = 2;
            asteroidRandomEvent.MysteriousSound();
            asteroidRandomEvent.eventText = "One of our crewmen has become merged with an odd parasite. It seems to have connected itself to the brain of the crewman, and cannot be removed. As far as we can tell it doesn't seem to be causing any damage.";
            asteroidRandomEvent.option1 = "uh oh...";

            // Gives the brain slug; option 1, the only labelled option, is also the leave option.
            asteroidRandomEvent.giveBrainsSlug = true;
            asteroidRandomEvent.eventAnimation = "brainslug";
            asteroidRandomEvent.leaveOPtion = 1;
            asteroidRandomEvent.isLeave = true;
            asteroidRandomEvent.eventSaveName = "brainslug";

            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 >= 198 && rarity2 < 231)
        {
            if (StatsAndModiferManager.eventAlreadyUsed("luckybox"))
            {
                return null;
            }
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Abandoned box";
            asteroidRandomEvent.numberOfOptions = 2;
            asteroidRandomEvent.eventText = "We have found a box drifting though space. It looks very old. Our sensors seem to have no effect on discovering what the contents could possibly be. It could be valuable, or it could be trap!";
            asteroidRandomEvent.option1 = "Open";
            asteroidRandomEvent.option2 = "ignore";
            asteroidRandomEvent.eventAnimation = "munitions";
            asteroidRandomEvent.isLeave = true;
            asteroidRandomEvent.leaveOPtion = 2;
            asteroidRandomEvent.UnknownSound();
            asteroidRandomEvent.isGetMoney = true;
            asteroidRandomEvent.moneyOption = 1;
            // Option 1 pays 1000 through the money field.
            asteroidRandomEvent.amountToDamage = 1000;

            asteroidRandomEvent.eventSaveName = "luckybox";
            asteroidRandomEvent.afterText1 = "It's full of money! Precious precious money! $1000dy!  We're (sort of) rich! (click anywhere to continue)";
            asteroidRandomEvent.afterText2 = "That box could have been anything. Money, jewels, a vacation for two.. you'll never know now! (click anywhere to continue)";
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 >= 165 && rarity2 < 198)
        {

            if (StatsAndModiferManager.eventAlreadyUsed("gravwell"))
            {
                return null;
            }
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Gravity Well";
            asteroidRandomEvent.numberOfOptions = 1;
            asteroidRandomEvent.eventAnimation = "gravwell";
            asteroidRandomEvent.MysteriousSound();
            asteroidRandomEvent.isGiveCondition = true;
            asteroidRandomEvent.conditionOption = 1;
            asteroidRandomEvent.condition = new ShipConditions();
            asteroidRandomEvent.condition.name = "flip";
            asteroidRandomEvent.condition.isFlip = true;
            // Gives a flip condition with cooldown 120.
            asteroidRandomEvent.condition.cooldown = 120;
            asteroidRandomEvent.condition.imageString = "flipicon";
            asteroidRandomEvent.eventText = "We've stumbled onto a rogue gravity well. We're not sure of its origin, but its completly thrown off our gravity systems. It'll take a while to fix!";
            asteroidRandomEvent.option1 = "Understood.";
            asteroidRandomEvent.eventSaveName = "gravwell";
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            asteroidMarker.needsNebula = true;
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 >= 132 && rarity2 < 165)
        {
            if (StatsAndModiferManager.eventAlreadyUsed("distress"))
            {
                return null;
            }
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Distress signal";
            asteroidRandomEvent.numberOfOptions = 2;
            asteroidRandomEvent.eventText = "We've picked up a nearby civilian distress signal. We have not moved in to intercept as a local anomaly is confusing our sensors. We would need to get very close to get a better reading on the situation.";
            asteroidRandomEvent.option1 = "Investigate.";
            asteroidRandomEvent.eventAnimation = "distress";
            asteroidRandomEvent.UnknownSound();
            asteroidRandomEvent.option2 = "Leave.";
            asteroidRandomEvent.isLeave = true;
            // Option 1 generates an encounter from itemsOrLevelToGenerate, here a single pirate
            // corvette; option 2 leaves.
            asteroidRandomEvent.generateEncounter = true;
            asteroidRandomEvent.leaveOPtion = 2;
            asteroidRandomEvent.generateOption = 1;
            asteroidRandomEvent.itemsOrLevelToGenerate = new List<string>();
            asteroidRandomEvent.itemsOrLevelToGenerate.Add("enemy_pirate_corvette");
            asteroidRandomEvent.eventSaveName = "distress";
            asteroidRandomEvent.afterText1 = "It's a trap! Prepare for battle!. (click anywhere to continue)";
            asteroidRandomEvent.afterText2 = "Civilian ships generally do not have emergency supplies in the event of disaster. Survivors are unlikely. (click anywhere to continue)";
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            asteroidMarker.needsNebula = true;
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 > 99 && rarity2 < 132)
        {
            if (StatsAndModiferManager.eventAlreadyUsed("sickness"))
            {
                return null;
            }
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Strange Sickness";
            asteroidRandomEvent.numberOfOptions = 2;
            asteroidRandomEvent.BadSound();
            asteroidRandomEvent.eventAnimation = "sickness";
            asteroidRandomEvent.eventText = "After passing a strange anomaly one of our crewmen has contracted an odd disease. We have no record of this disease or its symptons. All we know is that they seems to be in pain. We could put the crewman out of their misery, or hope they survive.";
            asteroidRandomEvent.option1 = "Put out of misery.";
            asteroidRandomEvent.eventTitle = "Strange Sickness";
            asteroidRandomEvent.option2 = "See what happens.";
            asteroidRandomEvent.isGiveSick = true;
            asteroidRandomEvent.effectRandomCrewman = true;
            // Option 1 kills the crewman and option 2 makes a random crewman sick; amountToDamage
            // 30 goes with these effects.
            asteroidRandomEvent.sickOPtion = 2;
            asteroidRandomEvent.amountToDamage = 30;
            asteroidRandomEvent.killCrewOption = 1;
            asteroidRandomEvent.isKillCrewman = true;
            asteroidRandomEvent.eventSaveName = "sickness";
            asteroidRandomEvent.afterText1 = "It's probably for the best. There is no need to suffer. (click anywhere to continue)";
            asteroidRandomEvent.afterText2 = "Let's pray to whatever god can hear us. This doesn't look good - our crewman is down with the sickness. (click anywhere to continue)";
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            asteroidMarker.needsNebula = true;
            addSurroundingEvent(asteroidMarker);
            // The random suffix, 0 to 4, is appended after setUnknownEvent and addSurroundingEvent
            // have run. The early check above tested only the bare name "sickness".
            asteroidRandomEvent.eventSaveName = asteroidRandomEvent.eventSaveName + UnityEngine.Random.Range(0, 5);
        }
        else if (rarity2 > 66 && rarity2 < 99)
        {
            if (StatsAndModiferManager.eventAlreadyUsed("humanderelict1"))
            {
                return null;
            }
            CRevent asteroidRandomEvent = new CRevent();
            string exploreString = "humanderelict1";
            asteroidRandomEvent.setAsExplorable("Derelict Station", "Ages ago mankind had hundreds of small star bases managing massive subspace gates. Today they are only useful to those hoping to find valuable scrap", exploreString, "humanderelict1");
            asteroidRandomEvent.numberOfOptions = 2;
            asteroidRandomEvent.option1 = "Board";
            asteroidRandomEvent.isExplore = true;
            asteroidRandomEvent.exploreOPtion = 1;
            asteroidRandomEvent.eventAnimation = "derelict";
            asteroidRandomEvent.option2 = "leave";
            asteroidRandomEvent.isLeave = true;
            asteroidRandomEvent.leaveOPtion = 2;
            asteroidRandomEvent.MysteriousSound();
            asteroidRandomEvent.eventSaveName = "humanderelict1";
            asteroidMarker.setUnknownEvent(asteroidRandomEvent);
            addSurroundingEvent(asteroidMarker);
        }
        else if (rarity2 <= 66 && rarity2 >= 33)
        {
            if (StatsAndModiferManager.eventAlreadyUsed("oldmunitions"))
            {
                return null;
            }
            CRevent asteroidRandomEvent = new CRevent();
            // Integer roll from 0 to 99. Above 50 (49%) builds the damaging container saved as
            // "oldmunitions", and otherwise the weapon cache saved as "oldmunitions2". The
            // up-front check looks only at "oldmunitions".
            int roll = UnityEngine.Random.Range(0, 100);
            if (roll > 50)
            {


                asteroidRandomEvent.isTextEvent = true;
                asteroidRandomEvent.eventTitle = "Munitions Container";
                asteroidRandomEvent.numberOfOptions = 2;
                asteroidRandomEvent.eventText = "Scanners have discovered a cargo container of Old Empire munitions. The wreckage of forgotten wars may often hold great rewards for those willing to take a risk. These old stockpiles are often very sensitive to salvage attempts";
                asteroidRandomEvent.option1 = "Salvage";
                asteroidRandomEvent.option2 = "ignore";
                asteroidRandomEvent.eventAnimation = "munitions";
                asteroidRandomEvent.isLeave = true;
                asteroidRandomEvent.leaveOPtion = 2;
                asteroidRandomEvent.UnknownSound();
                asteroidRandomEvent.isDamagePlayer = true;
                asteroidRandomEvent.damagePlayerOption = 1;
                asteroidRandomEvent.amountToDamage = 50;
                asteroidRandomEvent.eventSaveName = "oldmunitions";
                asteroidRandomEvent.afterText1 = "Smaller pieces of debris bounce off your ship as you approach the container. Sadly, the peices of debris your ship knocks into the container causes it to explode damaging your vessel. (click anywhere to continue)";
                asteroidRandomEvent.afterText2 = "Your ship continues along on its course. You'll never know what riches that container might hold. (click anywhere to continue)";

                asteroidMarker.setUnknownEvent(asteroidRandomEvent);
                addSurroundingEvent(asteroidMarker);
            }
            else
            {
                asteroidRandomEvent.isTextEvent = true;
                asteroidRandomEvent.eventTitle = "Munitions Container";
                asteroidRandomEvent.numberOfOptions = 2;
                asteroidRandomEvent.eventAnimation = "munitions";
                asteroidRandomEvent.eventText = "Scanners have discovered a cargo container of Old Empire munitions. The wreckage of forgotten wars may often hold great rewards for those willing to take a risk. These old stockpiles are often very sensitive to salvage attempts";
                asteroidRandomEvent.option1 = "Salvage";
                asteroidRandomEvent.option2 = "ignore";
                asteroidRandomEvent.isLeave = true;
                asteroidRandomEvent.UnknownSound();
                asteroidRandomEvent.leaveOPtion = 2;
                asteroidRandomEvent.isGetItem = true;
                asteroidRandomEvent.getItemOption = 1;
                asteroidRandomEvent.thingToGenerate = "inventory_projectile_two";
                asteroidRandomEvent.eventSaveName = "oldmunitions2";
                asteroidRandomEvent.afterText1 = "After deftly navigating through the wreckage you uncover a cache of weapons. Most of it is smashed, but you uncover a poweful projectile cannon. (click anywhere to continue)";
                asteroidRandomEvent.afterText2 = "Your ship continues along on its course. You'll never know what riches that container might hold. (click anywhere to continue)";
                asteroidMarker.setUnknownEvent(asteroidRandomEvent);
                addSurroundingEvent(asteroidMarker);
            }
        }
        else if (rarity2 < 33)
        {
            // 49% of the time this is the salvage find with armor plates and 51% the empty wreck;
            // each half checks its own save name first.
            if (UnityEngine.Random.Range(0, 100) > 50)
            {
                if (StatsAndModiferManager.eventAlreadyUsed("wreckage1"))
                {
                    return null;
                }
                CRevent asteroidRandomEvent = new CRevent();
                asteroidRandomEvent.isTextEvent = true;
                asteroidRandomEvent.eventTitle = "Wreckage";
                asteroidRandomEvent.numberOfOptions = 2;
                asteroidRandomEvent.eventText = "We've stumbled upon the wreckage of a rather large ship. We should excercise caution. The wreckage is very unstable and there's no telling of there is anything dangerous on board.";
                asteroidRandomEvent.option1 = "Salvage";
                asteroidRandomEvent.option2 = "ignore";
                asteroidRandomEvent.isLeave = true;
                asteroidRandomEvent.leaveOPtion = 2;
                asteroidRandomEvent.isGetItem = true;
                asteroidRandomEvent.getItemOption = 1;
                asteroidRandomEvent.UnknownSound();
                asteroidRandomEvent.thingToGenerate = "armorplates";
                asteroidRandomEvent.eventSaveName = "wreckage1";
                asteroidRandomEvent.eventAnimation = "derelict";
                asteroidRandomEvent.afterText1 = "The majority of systems and weapons have been smashed to bits. Luckily, we were able to pull some dynium plates from the hull (click anywhere to continue)";
                asteroidRandomEvent.afterText2 = "Your ship continues along on its course. The glimmer of the craft slowly vanishes from our view ports. (click anywhere to continue)";
                asteroidMarker.setUnknownEvent(asteroidRandomEvent);
                addSurroundingEvent(asteroidMarker);
            }
            else
            {
                if (StatsAndModiferManager.eventAlreadyUsed("wreckage2"))
                {
                    return null;
                }
                CRevent asteroidRandomEvent = new CRevent();
                asteroidRandomEvent.isTextEvent = true;
                asteroidRandomEvent.eventTitle = "Wreckage";
                asteroidRandomEvent.numberOfOptions = 2;
                asteroidRandomEvent.eventText = "We've stumbled upon the wreckage of a rather large ship. We should excercise caution. The wreckage is very unstable and there's no telling of there is anything dangerous on board.";
                asteroidRandomEvent.option1 = "Salvage";
                asteroidRandomEvent.option2 = "ignore";
                asteroidRandomEvent.eventAnimation = "derelict";
                asteroidRandomEvent.isLeave = true;
                asteroidRandomEvent.UnknownSound();
                asteroidRandomEvent.leaveOPtion = 2;
                asteroidRandomEvent.isNOthing = true;
                asteroidRandomEvent.nothingOption = 1;
                asteroidRandomEvent.eventSaveName = "wreckage2";
                asteroidRandomEvent.afterText1 = "The majority of systems and weapons have been smashed to bits. Sadly we found nothing from this vessel (click anywhere to continue)";
                asteroidRandomEvent.afterText2 = "Your ship continues along on its course. The glimmer of the craft slowly vanishes from our view ports. (click anywhere to continue)";
                asteroidMarker.setUnknownEvent(asteroidRandomEvent);
                addSurroundingEvent(asteroidMarker);
            }
        }
        // Rolls from 86 to 99, 14%, give the marker a base alpha of zero.
        if (UnityEngine.Random.Range(0, 100) > 85)
        {
            asteroidMarker.setBaseAlpha(0);
        }
        // theEvent is null when the roll matched no band, and then no marker was registered. A
        // recorded save name also drops the marker, which was registered when its event was built.
        if (asteroidMarker == null || asteroidMarker.theEvent == null || StatsAndModiferManager.eventAlreadyUsed(asteroidMarker.theEvent.eventSaveName))
        {
            return null;
        }
        return asteroidMarker;
    }

    /// <summary>
    /// Even split: rolls 0 to 49 build an asteroid event and 50 to 99 a general non-combat event.
    /// Either builder may return null.
    /// </summary>
    public static EventMarker getRandomEvent(Vector2 shipmarker, float radius)
    {
        if (UnityEngine.Random.Range(0, 100) < 50)
        {
            return getNewAsteroidEvent(shipmarker, radius);
        }
        else
        {
            return getRandomNonComEvent(shipmarker, radius);
        }
    }

    


    /// <summary>
    /// The periodic driver, walking surroundingEvents by index. An expired marker is torn down and
    /// removed, and the method returns at once. Each live marker is updated, faded in, shown or
    /// hidden by distance, hover-checked and tested against the ship. rollForAlienEncounter runs
    /// only when the walk finishes without a removal.
    /// </summary>
    public static void updates()
    {
        // Cleared on every call so that the field flags reflect only the markers checked during
        // this walk.
        AsteroidField = false;
        NebulaField = false;
        if (surroundingEvents != null)
        {
            
            for(int i=0;i<surroundingEvents.Count;i++)
            {
                if (i < surroundingEvents.Count)
                {
                    EventMarker m = surroundingEvents[i];
                    // A cooldown of zero or less, such as a skirmish loser zeroed in
                    // checkPlayerAtEvent, means the marker is removed.
                    if (m.cooldown <= 0)
                    {
                        m.RemoveAllChildren();
                        m.RemoveFromContainer();
                        if (m.additional != null)
                        {
                            foreach (CRInfoObject o in m.additional)
                            {
                                o.RemoveAllChildren();
                                o.RemoveFromContainer();
                            }
                            m.additional.Clear();

                        }
                        surroundingEvents.Remove(m);
                        // Returning right after the removal avoids walking on with shifted
                        // indices. As a result at most one expired marker goes per call, later
                        // markers are not updated this call, and rollForAlienEncounter is skipped.
                        return;
                    }
                    else
                    {
                        surroundingEvents[i].update();
                        if (surroundingEvents[i].isVisible)
                        {
                            // Alpha grows by 2 per second of frame time while the marker is
                            // visible, so it goes from 0 to 1 in half a second.
                            surroundingEvents[i].alpha += 2 * Time.deltaTime;
                        }
                        // Distance-based visibility is recomputed on every call, for the marker
                        // and for each of its extra objects.
                        UI_Space.Main().Map().HideOrShowObjectByDistance(surroundingEvents[i]);
                        if (surroundingEvents[i].additional != null)
                        {
                            if (surroundingEvents[i].additional.Count > 0)
                            {
                                for (int a = 0; a < surroundingEvents[i].additional.Count; a++)
                                {
                                    UI_Space.Main().Map().HideOrShowObjectByDistance(surroundingEvents[i].additional[a]);
                                    if (surroundingEvents[i].additional[a].isVisible)
                                    {
                                        surroundingEvents[i].additional[a].alpha += 2 * Time.deltaTime;
                                    }
                                }
                            }
                        }
                        if (surroundingEvents[i].isVisible)
                        {
                            HoverInfoManager.checkIfHovering(surroundingEvents[i], 11);
                        }
                        // This can remove the marker from the list, in which case the next marker
                        // shifts into index i and is not visited this call.
                        checkPlayerAtEvent(StarmapManager.currentMapPos, surroundingEvents[i]);
                    }
                }
               
            }
        }
        rollForAlienEncounter();
    }

    /// <summary>
    /// Replaces the list's contents with the words of str. Splitting on a single space keeps empty
    /// entries, so doubled, leading or trailing spaces, or an empty string, add "" entries.
    /// getAvailableEventsAsString produces the same format in reverse.
    /// </summary>
    public static void setAvailableEvents(string str)
    {
        if (availableEvents == null)
        {
            availableEvents = new List<string>();
        }
        else {
            availableEvents.Clear(); 
        }
        string[] strings = str.Split(' ');
        foreach (string s in strings)
        {
            availableEvents.Add(s);
        }
    }

    /// <summary>
    /// Opens an event when none is open and its save name is not recorded. The name is recorded as
    /// soon as the event opens, before the player chooses anything. Events that are neither enemy
    /// nor comms get a UI_Events panel at sortZ 105. Comms events open a UI_Comms panel only
    /// off-planet and then free the slot at once, and enemy events without comms get no panel here
    /// and simply become the current event.
    /// </summary>
    public static void setEvent(CRevent events)
    {
        if (!eventInProgress)
        {
            // A null or empty save name skips the used-check, so such events can open any number
            // of times.
            if (events.eventSaveName != null && events.eventSaveName != "")
            {
                if (StatsAndModiferManager.eventAlreadyUsed(events.eventSaveName))
                {
                    return;
                }
            }
            currentEvent = events;
            eventInProgress = true; 
            // Recording on open means an event the player never finished is still refused next
            // time; registerEventcomplete records the name again.
            StatsAndModiferManager.addEventComplete(events.eventSaveName);
            if (!events.isEnemyEvent() && !events.hasComms)
            {
                UI_Events e = new UI_Events(events);
                Futile.stage.AddChild(e);
                e.sortZ = 105; 
                eventInProgress = true;
            }
            else if (events.hasComms)
            {
                // On a planet nothing is shown, and the event stays current with eventInProgress
                // still true.
                if (!CrewmenManager.onPlanet)
                {
                    UI_Comms comms = new UI_Comms(events.comms);
                    Futile.stage.AddChild(comms);
                    comms.sortZ = 1000;
                    // Comms do not hold the event slot: currentEvent and eventInProgress are reset
                    // right after the panel appears.
                    currentEvent = null;
                    eventInProgress = false;
                }
            }
        }
    }

    /// <summary>
    /// Called when the open event ends. If currentEvent exists and is not yet complete, it marks it
    /// completed, frees the slot and records the save name. Otherwise eventInProgress is left
    /// unchanged.
    /// </summary>
    public static void registerEventcomplete()
    {
        if (currentEvent != null)
        {
            if (!currentEvent.isComplete())
            {
                currentEvent.completed();
                eventInProgress = false;
                if (currentEvent.eventSaveName != null)
                {
                    if (currentEvent.eventSaveName != "")
                    {
                        StatsAndModiferManager.addEventComplete(currentEvent.eventSaveName);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Integer roll from 0 to 10. The rebel fighter, pirate fighter, pirate corvette, rebel
    /// corvette and rebel2 fighter each come up 2/11, and the anoa corvette only on 10, 1/11.
    /// </summary>
    private static string getEnemyEvent()
    {
        string eventName = "";
        int rarity2 = UnityEngine.Random.Range(0, 11);
        if (rarity2 == 0 || rarity2 == 4)
        {
            eventName = "enemyship_fighter_rebel";
        }
        else if (rarity2 == 1 || rarity2 == 5)
        {
            eventName = "enemyship_fighter_pirate";
        }
        else if (rarity2 == 2 || rarity2 == 6)
        {
            eventName = "enemyship_corvette_pirate";
        }
        else if (rarity2 == 3 || rarity2 == 7)
        {
            eventName = "enemyship_corvette_rebel";
        }
        else if (rarity2 == 8 || rarity2 == 9)
        {
            eventName = "enemyship_fighter_rebel2";
        }
        else if (rarity2 == 10 || rarity2 == 11)
        {
            eventName = "enemyship_corvette_anoa";
        }
        return eventName;
    }

    /// <summary>
    /// Uniform pick from availableEvents. It returns "" and logs when the list is null or empty.
    /// </summary>
    static string rollForNonComEvent()
    {
        if (availableEvents == null || availableEvents.Count == 0)
        {
            UnityEngine.Debug.Log("null or count == 0");
            return "";
        }
        // Integer Range excludes Count, so every index is valid.
        int rarity2 = UnityEngine.Random.Range(0, availableEvents.Count);
        return availableEvents[rarity2];
    }

    /// <summary>
    /// Opens one of four listed events by name through setEvent. A name already recorded is removed
    /// from availableEvents instead, and an unlisted name does nothing.
    /// </summary>
    static void generateEventByString(string str)
    {
        if (StatsAndModiferManager.eventAlreadyUsed(str))
        {
            availableEvents.Remove(str);
            return;
        }
        CRevent eventeventevent = null;
        


        // These builders set the save name to str, so setEvent records exactly the name that
        // availableEvents holds.
        if (str == "humanderelict1")
        {
            CRevent asteroidRandomEvent = new CRevent();
            string exploreString = "humanderelict1";
            asteroidRandomEvent.setAsExplorable("Derelict Station", "Ages ago mankind had hundreds of small star bases managing massive subspace gates. Today they are only useful to those hoping to find valuable scrap", exploreString, "humanderelict1");
            asteroidRandomEvent.numberOfOptions = 2;

            asteroidRandomEvent.option1 = "Board";
            asteroidRandomEvent.isExplore = true;
            asteroidRandomEvent.exploreOPtion = 1;
            asteroidRandomEvent.option2 = "leave";
            asteroidRandomEvent.isLeave = true;
            asteroidRandomEvent.leaveOPtion = 2;
            eventeventevent = asteroidRandomEvent; 
            asteroidRandomEvent.eventSaveName = str;
        }
        else if (str == "asteroid1")
        {
            CRevent asteroidRandomEvent = new CRevent();
            string exploreString = "asteroidOne";
            asteroidRandomEvent.setAsExplorable("Astroid with oxygen", "Asteroid mining is a highly lucrative career for many spacers. Luck has presented an asteroid with oxygen, allowing exploration without special equipment", exploreString, "humanderelict1");
            asteroidRandomEvent.numberOfOptions = 2;
            asteroidRandomEvent.option1 = "Board";
            asteroidRandomEvent.isExplore = true;
            asteroidRandomEvent.exploreOPtion = 1;
            asteroidRandomEvent.option2 = "leave";
            asteroidRandomEvent.isLeave = true;
            asteroidRandomEvent.leaveOPtion = 2;
            eventeventevent = asteroidRandomEvent;
            asteroidRandomEvent.eventSaveName = str;
        }
        else if (str == "oldmunitions")
        {
            CRevent asteroidRandomEvent = new CRevent();

            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Munitions Container";
            asteroidRandomEvent.numberOfOptions = 2;
            asteroidRandomEvent.eventText = "Scanners have discovered a cargo container of Old Empire munitions. The wreckage of forgotten wars may often hold great rewards for those willing to take a risk. These old stockpiles are often very sensitive to salvage attempts";
            asteroidRandomEvent.option1 = "Salvage";
            asteroidRandomEvent.option2 = "ignore";
            asteroidRandomEvent.isLeave = true;
            asteroidRandomEvent.leaveOPtion = 2;
            asteroidRandomEvent.isDamagePlayer = true;
            asteroidRandomEvent.damagePlayerOption = 1;
            asteroidRandomEvent.amountToDamage = 50;
            asteroidRandomEvent.eventSaveName = str;

            asteroidRandomEvent.afterText1 = "Smaller pieces of debris bounce off your ship as you approach the container. Sadly, the peices of debris your ship knocks into the container causes it to explode damaging your vessel. (click anywhere to continue)";
            asteroidRandomEvent.afterText2 = "Your ship continues along on its course. You'll never know what riches that container might hold.  (click anywhere to continue)";

            eventeventevent = asteroidRandomEvent;
        }
        else if (str == "wreckage1")
        {
            CRevent asteroidRandomEvent = new CRevent();
            asteroidRandomEvent.isTextEvent = true;
            asteroidRandomEvent.eventTitle = "Wreckage";
            asteroidRandomEvent.numberOfOptions = 2;
            asteroidRandomEvent.eventText = "We've stumbled upon the wreckage of a rather large ship. We should excercise caution. The wreckage is very unstable and there's no telling of there is anything dangerous on board.";
            asteroidRandomEvent.option1 = "Salvage";
            asteroidRandomEvent.option2 = "ignore";
            asteroidRandomEvent.isLeave = true;
            asteroidRandomEvent.leaveOPtion = 2;
            asteroidRandomEvent.isGetItem = true;
            asteroidRandomEvent.getItemOption = 1;
            asteroidRandomEvent.thingToGenerate = "armorplates";
            asteroidRandomEvent.eventSaveName = str;

            asteroidRandomEvent.afterText1 = "The majority of systems and weapons have been smashed to bits. Luckily, we were able to pull some dynium plates from the hull (click anywhere to continue)";
            asteroidRandomEvent.afterText2 = "Your ship continues along on its course. The glimmer of the craft slowly vanishes from our view ports. (click anywhere to continue)";

            eventeventevent = asteroidRandomEvent;
        }

        if (eventeventevent != null)
        {
            // setEvent can still refuse while another event is open; the name then stays in
            // availableEvents because it was never recorded.
            setEvent(eventeventevent);
        }
    }

    /// <summary>
    /// Removes the first entry equal to str and ignores "". The break is required, because
    /// continuing the foreach after Remove would throw InvalidOperationException.
    /// </summary>
    public static void removeEventFromList(string str)
    {
        if (str != "")
        {
            foreach (string s in availableEvents)
            {
                if (s == str)
                {
                    availableEvents.Remove(s);
                    break;
                }
            }
        }
    }

   /// <summary>
   /// Joins availableEvents with single spaces and no trailing space, in the format
   /// setAvailableEvents reads; a null list gives "".
   /// </summary>
   public static string getAvailableEventsAsString()
    {
        string str = "";
        if (availableEvents == null)
        {
            return str;
        }
        for (int i = 0; i < availableEvents.Count; i++)
        {
            str += availableEvents[i];
            if (i + 1 != availableEvents.Count)
            {
                str += " ";
            }
        }
        return str;
    }
    private static void rollForExploreEvent()
    {



    }
    /// <summary>
    /// True for rolls 0 to 49, an even chance.
    /// </summary>
    private static bool rollForevent()
    {
        bool roll = false;

        if (UnityEngine.Random.Range(0, 100) < 50)
        {
            roll = true;
        }

        return roll;
    }

    /// <summary>
    /// Mirrors eventInProgress: true from a successful setEvent until registerEventcomplete or the
    /// comms branch clears it.
    /// </summary>
    public static bool hasEvent()
    {
        return eventInProgress;
    }

    /// <summary>
    /// Never returns null. With no current event it returns a new blank CRevent on each call, so
    /// changes made to that object are not kept.
    /// </summary>
    public static CRevent GetEventSAFE()
    {
        if (currentEvent == null)
        {
            return new CRevent();
        }
        return currentEvent;
    }

    /// <summary>
    /// May return null before any event opens or after a comms event.
    /// </summary>
    public static CRevent getEvent()
    {
        return currentEvent;
    }
    /// <summary>
    /// Integer Random.Range excludes the top, so the new cooldown is a whole number from 50 to 89.
    /// </summary>
    static void resetCooldown()
    {
        combatEventCooldown = UnityEngine.Random.Range(50, 90);
    }
    /// <summary>
    /// Spawns encounters over time while the fleet moves, and does nothing while stationary, paused
    /// or before the tutorial is complete. Otherwise the combat timer always drains. When no event
    /// is open and that timer has run out, it resets and rolls for a combat marker; while it is
    /// still running, the non-combat timer drains and may spawn a random event. While an event is
    /// open neither spawns and the combat timer keeps dropping below zero, so it fires on the first
    /// call after the event ends.
    /// </summary>
    static void rollForAlienEncounter()
    {
        if (!UI_Space.Moving())
        {
            return;
        }
        if (PauseManager.tacticalPause || PauseManager.pause)
        {
            return;
        }
        if (!TutorialManager.TutorialComplete())
            return;
        float add = 0;
        // Map level 2 and above speeds up the combat timer. Level 3 adds 0.03 for 0.15 per second
        // at modspeed 1, so 40 units take about 267 seconds instead of 333.
        if (StatsAndModiferManager.getMapLevel() > 1)//map level 2+
        {
            add = 0.01f * StatsAndModiferManager.getMapLevel();
        }
        combatEventCooldown -= (0.12f + add)*SettingsManager.modspeed*Time.deltaTime;
        if (!hasEvent())
        {
            if (combatEventCooldown <= 0)
            {
                resetCooldown();
                // 45 is the default encounter chance when there is no current territory; otherwise
                // the territory's encounterChance sets the percentage.
                int roll = 45;
                if (StarmapManager.currentTerritory != null)
                {
                    roll = StarmapManager.currentTerritory.encounterChance;
                }
                // Rolls 0 to 99 below roll pass, so roll acts as a percentage: 45 means 45%.
                if (UnityEngine.Random.Range(0, 100) < roll)
                {
                    // The spawn radius is fixed at 50, so combat markers land 5 to 30 units off
                    // each axis. getNewCombatEvent has already registered the marker, and this
                    // adds it to the map's display container.
                    EventMarker marker = getNewCombatEvent(StarmapManager.currentMapPos, 50f);
                    if (marker != null)
                    {

                        UI_Space.Main().Map().GetMapContainer().AddChild(marker);

                    }
                }
            }
            else
            {
                // Drains only while the combat timer is still positive, at 0.05 per second at
                // modspeed 1.
                eventCooldown -= (0.05f) * SettingsManager.modspeed * Time.deltaTime;
                if (eventCooldown <= 0)
                {
                    eventCooldown = UnityEngine.Random.Range(40, 80);
                    // Two rolls: above 50 (49%), then above 20 (79%), so an expired timer spawns a
                    // random event about 39% of the time.
                    if (UnityEngine.Random.Range(0, 100) > 50)
                    {
                        UnityEngine.Debug.Log("50/50 chance!");
                        if (UnityEngine.Random.Range(0, 100) > 20)
                        {
                            UnityEngine.Debug.Log("ok lets do it!");
                            // Uses the sensor range as the radius, so non-combat markers appear 5
                            // to 5 + range/2 units off each axis.
                            EventMarker mar = getRandomEvent(StarmapManager.currentMapPos, StatsAndModiferManager.sensorRange());
                        if (mar != null)
                        {
                            UnityEngine.Debug.Log("got event!");
                                UI_Space.Main().Map().GetMapContainer().AddChild(mar);
                            // needsNebula wins when both flags are set, and a marker with neither
                            // flag gets no field effect.
                            if (mar.needsNebula)
                            {
                                mar.SetNebulaEffect();
                            }
                            else if (mar.needsAsteroid)
                            {
                                mar.SetAsteroidEffect();
                            }
                            // Moves the marker in front of its siblings in the map container.
                            mar.MoveToFront();
                        }
                        }

                    }
                }
            }
        }
    }
}
