/*
 * Runs the enemy side of a combat encounter through one static instance that generateNewEncounter
 * replaces and clear drops. Each call to update passes to updateShips. For live ships, updateShips
 * regenerates armor and shields, applies conditions, updates guns and swaps sprites; dead ships
 * become debris, and victory is flagged once every ship is dead. Static helpers let other code
 * query the fleet, pick a comms portrait from the first ship's race and attach conditions to
 * ships. AddShipToFleet and CyclesTarget read instance without a null check, so
 * generateNewEncounter must run before them, while the query helpers return false, null or zero
 * when there is no encounter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyShipManager : FNode
{
    /// <summary>
    /// The enemy fleet, in order: the final-battle check, the comms choice and encounter setup all
    /// read ships[0], and each debris piece records its index in this list.
    /// </summary>
    public List<Ship> ships;
    /// <summary>
    /// The current encounter; generateNewEncounter replaces it and clear sets it to null, which is
    /// what active reports.
    /// </summary>
    private static EnemyShipManager instance;

    /// <summary>
    /// Static, so it outlives encounters; when false, live ships get no scan alert and their guns
    /// are not updated. clear sets it back to true, but generateNewEncounter leaves it as it is.
    /// </summary>
    public static bool isHostile = true;
    /// <summary>
    /// Reset to false by both generateNewEncounter and clear.
    /// </summary>
    public static bool friendlyTarget = false;
    /// <summary>
    /// Set true only for the final encounter; generateNewEncounter resets it, clear does not.
    /// </summary>
    public static bool chatCheck = false;
    /// <summary>
    /// When true, updateShips keeps ships[0] alive and ends the combat with a story event once its
    /// armor is 50 or less.
    /// </summary>
    public bool isFinal;
    /// <summary>
    /// Latched by updateShips when all ships are dead, so the victory sound and music start once.
    /// </summary>
    public bool victory;
    /// <summary>
    /// True when any ship swaps targets, or in the final battle; read through CyclesTarget.
    /// </summary>
    public bool cycles;
    /// <summary>
    /// Counted once per ship when its armor drops to zero, and subtracted from the fleet size in
    /// GetActiveAndAliveShips.
    /// </summary>
    public int defeatedEnemies;
    /// <summary>
    /// Starts with an empty fleet; generateNewEncounter then replaces the list with the one passed
    /// in.
    /// </summary>
    public EnemyShipManager()
    {
        ships = new List<Ship>();
    }

    //return bool is final battle 
    public static bool IsFinal()
    {
        if (instance == null)
            return false;
        return instance.isFinal;
    }

    //What it says on the tin
    public static void AddShipToFleet(Ship ship)
    {
        // Needs an encounter from generateNewEncounter, since instance is used unchecked. Clearing
        // victory lets updateShips declare victory again once the added ship is also dead.
        instance.ships.Add(ship);
        instance.victory = false;
    }

    /// <summary>
    /// Does nothing for a null clip. Otherwise it waits the clip's length in seconds on Futile's
    /// coroutine runner, then swaps the music; the clip itself is not played here.
    /// </summary>
    public void PlaySoundWithCallback(AudioClip clip)
    {
        if (clip == null) return;
        Futile.instance.StartCoroutine(DelayedCallback(clip.length));
    }

    /// <summary>
    /// Yields once for time seconds, then hands over to AudioFinished.
    /// </summary>
    IEnumerator DelayedCallback(float time)
    {
        yield return new WaitForSeconds(time);
        AudioFinished();
    }
    void AudioFinished()
    {
        CRSoundManager.hardSwapMusic("event_victory", false);
    }

    /// <summary>
    /// Reads instance unchecked, so call it only while an encounter exists.
    /// </summary>
    public static bool CyclesTarget()
    {
        return instance.cycles;
    }
    /// <summary>
    /// Replaces any existing instance, so the old encounter's victory, defeatedEnemies and isFinal
    /// are discarded. The passed list is used directly, not copied.
    /// </summary>
    public static void generateNewEncounter(List<Ship> ships)
    {
        instance = new EnemyShipManager();

        instance.ships = ships;
        friendlyTarget = false;
        chatCheck = false;
        // cycles is only ever set true here, and each new instance starts with it false.
        foreach (Ship ship in ships)
        {
            if (ship.swapsTargets)  instance.cycles = true;
        }

        if (ships != null && ships.Count > 0)
        {
            // Only the first ship is checked: a fleet led by the ship saved as enemy_experiment
            // becomes the final battle.
            if (ships[0].shipSaveName == "enemy_experiment")
            {
                instance.isFinal = true;
                instance.cycles = true;
                chatCheck = true;
            }
        }
    }
    public static bool HasVictory()
    {
        if (instance == null)
            return false;
        return instance.victory;
    }

    /// <summary>
    /// Returns null without an encounter, or when i is at or past the end of the fleet.
    /// </summary>
    public static Ship getEnemyByIndex(int i)
    {
        if (instance == null || i >= instance.ships.Count)
            return null;
        return instance.ships[i];
    }
    /// <summary>
    /// Returns the live list, so adding or removing through it changes the fleet itself; null
    /// without an encounter.
    /// </summary>
    public static List<Ship> getAllShips()
    {
        if (instance != null)
            return instance.ships; 

        return null;
    }
    //Kind of an old way but I must ask why a ship is responsible for it's own coms portrait I guess
    public static CommData getCurrentComms()
    {
        // Only ships[0] decides the portrait. Each race accepts a lowercase and a capitalised
        // spelling, except hunters, which must be lowercase. Any other race, such as abductors, or
        // an empty fleet gives null.
        if( instance != null && instance.ships.Count > 0) {
            if (instance.ships[0].race == "anoa" || instance.ships[0].race == "Anoa") {
                return (new AnoaComm());
            }
            if (instance.ships[0].race == "kursha" || instance.ships[0].race == "Kursha"  ) {
                return (new KurshaComm());
            }
            if (instance.ships[0].race == "pirate" || instance.ships[0].race == "Pirate"  ) {
                return (new PirateComm());
            }
            if (instance.ships[0].race == "kaidun" || instance.ships[0].race == "Kaidun"  ) {
                return (new KaidunComm());
            }
            if (instance.ships[0].race == "Human" || instance.ships[0].race == "human"  ) {
                return (new HumanComm());
            }
            if (instance.ships[0].race == "suna" || instance.ships[0].race == "Suna"  ) {
                return (new SunaComm());
            }
            if (instance.ships[0].race == "Bashien" || instance.ships[0].race == "bashien"  ) {
                return (new BashienComm());
            }
            if (instance.ships[0].race == "hunters")
            {
                return (new HunterComm());
            }
        }
        return null;
    }
    //systems that affect ship states in combat. Damage over time, stun, lower damage, etc. Lots of tracking shit we don't really need
    //Instead of many variables being kept between the states just give them the shipCondition
    public static void passConditionToShip(Ship ship, ShipConditions condition)
    {
        ShipConditions toBeAdded = new ShipConditions();
        toBeAdded.isEMP = condition.isEMP;
        toBeAdded.isDot = condition.isDot;
        toBeAdded.isEwar = condition.isEwar;

        toBeAdded.cooldown = condition.cooldown;
        toBeAdded.amount = condition.amount;

        toBeAdded.isFlip = condition.isFlip;
        toBeAdded.previousShipStat = condition.previousShipStat;
        toBeAdded.complete = false;
        toBeAdded.name = condition.name;
        toBeAdded.isKillSwitch = condition.isKillSwitch;
        toBeAdded.isSlow = condition.isSlow;
        toBeAdded.imageString = condition.imageString;
        ship.addShipConditionToShip(toBeAdded);
        toBeAdded.setSprite(toBeAdded.imageString);
        ship.AddChild(toBeAdded);
        // Places the icon so its edge sits 1 unit in from the ship's edge at -height/2.
        toBeAdded.y = -(ship.height / 2) + (toBeAdded.height / 2) + 1;
        // Icons line up by the ship's condition count, read after the add. For example, ship width
        // 100, icon width 10 and a count of 2 give x = -50 + 5 + 20 = -25.
        toBeAdded.x = -(ship.width / 2) + toBeAdded.width/2 + (ship.getAllShipConditions().Count *toBeAdded.width);
    }

    /// <summary>
    /// Resets the ship's accuracy penalty, nav penalty, hidden flag and EMP flag on every call,
    /// then rebuilds them from the condition list, so an effect lasts only while its condition is
    /// in the list.
    /// </summary>
    public void handleConditions(Ship ship)
    {
        List<ShipConditions> itemsToBeRemoved = null;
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
                    // A finished flip restores normal scale and mirrors y back, undoing the flip
                    // applied further down.
                    if (ship.getAllShipConditions()[i].isFlip)
                    {
                        ship.scaleY = 1;
						ship.y = -ship.y;
                    }
                    if (itemsToBeRemoved == null)
                        itemsToBeRemoved = new List<ShipConditions>();
                    itemsToBeRemoved.Add(ship.getAllShipConditions()[i]);
                }
                else if (ship.getAllShipConditions()[i].isEMP)
                {
                    ship.EMP = true;
                }
                else if (ship.getAllShipConditions()[i].isEwar)
                {
                    ship.modAccuracy -= ship.getAllShipConditions()[i].amount;
                }
                else if (ship.getAllShipConditions()[i].isDot)
                {
                    // Damage over time takes the full amount off armor on every call; it is not
                    // scaled by frame time.
                    ship.armor -= ship.getAllShipConditions()[i].amount;
                }
                else if (ship.getAllShipConditions()[i].isFlip && ship.scaleY != -1)
                {
                    ship.scaleY = -1;
					ship.y = -ship.y;
                }
                else if (ship.getAllShipConditions()[i].isSlow || ship.getAllShipConditions()[i].isSpeed)
                {
                    ship.navNeg += ship.getAllShipConditions()[i].amount;
                }
                else if(ship.getAllShipConditions()[i].isKillSwitch) {
                    // Adds 999999 to the nav penalty, stacking with any slow amounts already
                    // added.
                    ship.navNeg += 999999;
                } else if(ship.getAllShipConditions()[i].isHidden) {
                    ship.combatHide = true;
                }
            }
            //Can't remove things from a list you're currently in
            if (itemsToBeRemoved != null)
            {
                for (int r = 0; r < itemsToBeRemoved.Count; r++)
                {
                    ship.getAllShipConditions().Remove(itemsToBeRemoved[r]);
                }
                itemsToBeRemoved.Clear();
            }
        }
    }

    public static bool active()
    {
        if (instance != null)
            return true;
        return false;
    }

    /// <summary>
    /// Detaches every ship and its children, empties the list, drops the instance and restores the
    /// hostile default; chatCheck is left as it is.
    /// </summary>
    public static void clear()
    {
        if (instance != null)
        {
            foreach (Ship ship in EnemyShipManager.getAllShips())
            {
                ship.RemoveAllChildren();
                ship.RemoveFromContainer();
            }
            instance.defeatedEnemies = 0;
            instance.ships.Clear();
            instance = null;

            isHostile = true;
            friendlyTarget = false;


        }
    }

    /// <summary>
    /// Builds the dead ship's debris in one pass. Before the tutorial is complete, the first
    /// debrisAmount / 2 pieces are invulnerable; with 9 pieces, that is 4. When the loot list
    /// returns no item, a piece has a 9% chance (Random.Range 91 to 99 out of 0 to 99) of giving 0
    /// to 99 money.
    /// </summary>
    private void generateDebris(int indexer)
    {
        // The explosion sound plays only for a visible ship.
        if (ships[indexer].isVisible)
            CRSoundManager.playSoundEffect("shipExplode");
        int toBeInvincibleDebris = 0;
        if (!TutorialManager.TutorialComplete()) {
            toBeInvincibleDebris = ships[indexer].debrisAmount / 2;
        }
        string itemVarInDebris = "";
        for (int i = 0; i < ships[indexer].debrisAmount; i++)
        {
            CRDebris tempDebris = new CRDebris();
            if (i < toBeInvincibleDebris) {
                tempDebris.invulnerable = true;
            }
            string[] Lootstring = ships[indexer].getItemFromLootList(12);
            if (Lootstring[0] != "")
            {
                if (Lootstring[0] == itemVarInDebris)
                    itemVarInDebris = "";
                else
                    tempDebris.setDebrisItem(Lootstring[0], Lootstring[1]);
            }
            else if (Random.Range(0, 100) > 90)
            {
                tempDebris.SetGiveMoney(Random.Range(0, 100));
            }
            // Records which fleet slot the piece came from.
            tempDebris.indexOfShip = indexer;
            // updateShips treats a null debris list as not yet exploded, so the list is created
            // here only on that first pass.
            if (ships[indexer].debris == null)
            {
                ships[indexer].debris = new List<CRDebris>();
            }
            ships[indexer].debris.Add(tempDebris);
            tempDebris.isVisible = true;
            // Fades out the ship's own sprite once it has debris.
            ships[indexer].setBaseAlpha(0);

        }
    }

    public void updateShips()
    {
        int numberOfDeadShips = 0;
        for (int i = 0; i < ships.Count; i++)
        {
            // Applied to ships[0] on every pass of the loop, whatever i is.
            if (isFinal && ships[0].armor <= 0)
                ships[0].armor = 1; //pc for the final battle. so they can still send you a message about the battle ending

            // Armor was just clamped to at least 1, so any leader armor of 50 or less ends combat
            // here. The combat UI closes, a postfinalbattle event with comms from the
            // thegeneraldefeated dialogue is set, and the method returns before the victory check.
            if (isFinal && ships[0].armor <= 50)
            {
                UI_Combat.endCombat();
                CRevent endStory = new CRevent();
                endStory.eventSaveName = "postfinalbattle";
                CommData tempComms = new CommData();
                tempComms.portrait = new Portrait();
                tempComms.portrait.setupAnimations("portrait_general");
                tempComms.document = "Assets/Resources/TextFiles/commdialogue.xml";
                tempComms.path = "//NPCS/talkers/dialogue[@id='";
                tempComms.dialoagueForId("thegeneraldefeated", tempComms.document, tempComms.path);
                tempComms.name = "The General";
                endStory.hasComms = true;
                endStory.comms = tempComms;
                // Set after the comms were handed to the event; it still applies, because the
                // event holds the same object.
                tempComms.music = "";
                tempComms.questItem = 22;
                EventsManager.setEvent(endStory);
                UI_Combat.Clear();
                return;
            }
            if (!ships[i].dead)
            {

                // The alert runs until the ship is scanned, is being scanned, or the fleet is not
                // hostile. The label is then removed and nulled, so the removal happens only once.
                if (isHostile && !ships[i].isScanned && !ships[i].beingScanned)
                {
                    ships[i].runAlert();
                }
                else
                {
                    if (ships[i].alertLabel != null) {
                        ships[i].alertLabel.RemoveFromContainer();
                        ships[i].alertLabel = null;
                    }
                }

                // When not in tactical, ship will auto repair and recharge to max.
                if (!PauseManager.pause && !PauseManager.tacticalPause && ships[i].engAMT > 0 && ships[i].armor > 0)
                {
                    if (ships[i].armor < ships[i].armorOrig)
                    {
                        float toCompare = Mathf.Floor(ships[i].armor);
                        // Regenerates engAMT / 28 armor per second, capped at armorOrig; engAMT 15
                        // gives about 0.54 per second.
                        float toDo = ((float)ships[i].engAMT / 28);
                        ships[i].armor += toDo * Time.deltaTime;
                        if (ships[i].armor > ships[i].armorOrig)
                        {
                            ships[i].armor = ships[i].armorOrig;
                        }
                    }
                    if (ships[i].shields < ships[i].shieldOrig)
                    {
                        float toCompare = Mathf.Floor(ships[i].shields);
                        // Shields regenerate at half the armor rate; engAMT 15 gives about 0.27
                        // per second.
                        float toDo = ((float)ships[i].engAMT / 56);

                        ships[i].shields += toDo * Time.deltaTime;
                        if (ships[i].shields > ships[i].shieldOrig)
                        {
                            ships[i].shields = ships[i].shieldOrig;
                        }
                    }
                }

                // During tactical pause conditions are not updated, so damage over time stops and
                // the last computed penalties stay.
                if (!PauseManager.tacticalPause)
                    handleConditions(ships[i]);

                // When not in tactical, Ai ships will complete their actions
                if (isHostile && !PauseManager.tacticalPause && !ships[i].EMP)
                {
                    ships[i].updateGuns();
                }

                // Sprite swap time if this ship is scanned
                if (ships[i].isScanned && ships[i].getSpriteString() != ships[i].detailScanString)
                {
                    ships[i].setSprite(ships[i].detailScanString);
                    FXObject tempObj = new FXObject();
                    tempObj.callScanEffect();
                    ships[i].AddChild(tempObj);
                    SpecialFX.runSpecialEffect(tempObj);
                }
                else if (!ships[i].isScanned && ships[i].getSpriteString() != ships[i].oulineScanString)
                    ships[i].setSprite(ships[i].oulineScanString);

                // Rattle if being rattled
                if (ships[i].isBeingRattled)
                {
                    ships[i].rattleShip();
                }

                // Time to die. end this ships life.
                if (ships[i].armor <= 0)
                {
                    defeatedEnemies += 1;
                    ships[i].armor = 0;
                    ships[i].dead = true;
                }

            }
            else
            {
                // The first update after death creates debris; later updates animate it and drop
                // salvaged pieces.
                numberOfDeadShips += 1;
                if (ships[i].debris == null)
                    generateDebris(i);
                else
                {
                    // Salvaged pieces are collected first and removed after the loop, because
                    // removing inside the indexed loop would skip pieces.
                    List<CRDebris> toBeRemoved = null;
                    for (int x = 0; x < ships[i].debris.Count; x++)
                    {
                        ships[i].debris[x].explodeFromCenter();
                        if (ships[i].debris[x].salvaged)
                        {
                            if (toBeRemoved == null)
                                toBeRemoved = new List<CRDebris>();
                            toBeRemoved.Add(ships[i].debris[x]);
                        }
                    }
                    if (toBeRemoved != null)
                    {
                        foreach (CRDebris delete in toBeRemoved)
                        {
                            delete.RemoveAllChildren();
                            delete.RemoveFromContainer();
                            ships[i].debris.Remove(delete);
                        }
                        toBeRemoved.Clear();
                    }
                }
            }
        }
        // If all enemies defeated, this fleet/encounter is over. End current combat.
        if (!victory && numberOfDeadShips > 0 && numberOfDeadShips >= ships.Count && UI_Combat.Active())
        {
            // Grants the achievement when the enemy fleet had three ships and ShipManager reports
            // exactly one ship.
            if (ships.Count == 3 && ShipManager.getAllShips().Count == 1)
            {
                SteamConnector.SetAchievements("achievement_25");
            }
            victory = true;
            CRSoundManager.stopMusic();
            CRSoundManager.PlaySoundEffectThenMusic("victory", "victory_music");
            if (ShipManager.getAllShips().Count == 3 && ShipManager.getAllShips().Count == 1)
            {
                SteamConnector.SetAchievements("achievement_25");
            }
        }
    }

    /// <summary>
    /// Fleet size minus defeatedEnemies, floored at 0; 3 ships with 1 defeated gives 2. Returns 0
    /// without an encounter.
    /// </summary>
    public static int GetActiveAndAliveShips()
    {
        int count = 0;
        if (instance != null)
        {
            count = instance.ships.Count - instance.defeatedEnemies;
            if (count < 0)
                count = 0;
        }
        return count;
    }

    /// <summary>
    /// Skips the update when there is no encounter or the fleet is empty.
    /// </summary>
    public static void update()
    {
        if (instance != null && instance.ships.Count > 0)
            instance.updateShips();
    }

}
