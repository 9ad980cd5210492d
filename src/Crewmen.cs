/// <summary>
/// Models one crew member as an actor with needs (hunger, sleep, boredom), skill levels and
/// experience, traits, upgrades, an inventory, a waypoint path and UI attachments. update() is the
/// per-frame entry: it drains needs, checks level-ups, applies trait effects, moves through move()
/// and then calls animate(). Because update and its callees use healthbar, halo, options, emote and
/// actionIcon without null checks, setGraphics() must run first. Commands fill path and raise
/// needsPath, checkIfPointPassed consumes reached points, and missedPointClearPath or
/// TotalClearPath reset a stuck route. Targets are tracked by id in itemToUse, which clearUsing
/// resets, and per-race response lists feed random speech bubbles.
/// </summary>
public class Crewmen : CRactor {
    public UnityEngine.Vector2 miscPoint;
    public float needsSearch = 0f;

    /// <summary>
    /// Fills the response lists and the board and disembark lines for the crewman's race. Most
    /// branches first append the generic lines from SetupGenericResponses and then their own, so a
    /// kaidun has six hurt lines to pick from. "robot" gets only its own lines, "sholdro" only sets
    /// the board and disembark text, "bashien" leaves those two strings untouched, and an unmatched
    /// race changes nothing. Lines are appended, never replaced, so a second call duplicates every
    /// entry. The lists must already exist, which the constructor ensures.
    /// </summary>
    public void SetupExtraesponsesByRace() {

        if(race == "kaidun") {

            SetupGenericResponses();

            reponsesHurt.Add("Father help me!");
            reponsesHurt.Add("I will smite you!");
            reponsesHurt.Add("Holy Flames!");


            responsesCommanded.Add("By the father.");
            responsesCommanded.Add("Understood");
            responsesCommanded.Add("*clack*");

            responsesEquipped.Add("Holy vestments");
            responsesEquipped.Add("Do my antenna look big in this?");
            responsesEquipped.Add("I'm just glad my thorax fits my gear");

            responsesStuck.Add("Why I led this way?");
            responsesStuck.Add("My antenna must be broken");
            responsesStuck.Add("This doesn't make sense");

            responsesFull.Add("My burden is too much");
            responsesFull.Add("These claws can't hold any more");
            responsesFull.Add("No. I already have an item");

            responsesRandom.Add("*clack*");
            responsesRandom.Add("I think this place has ants");
            responsesRandom.Add("I have this recurring dream of a big foot smashing me");
            responsesRandom.Add("*Click*");

            // Board and disembark lines are single strings rather than lists, so each race has
            // exactly one line per event.
            disembarkResponse = "A blessing!";
            boardResponse = "The father carries us.";
        } else if (race == "anoa") {

            SetupGenericResponses();

            reponsesHurt.Add("Rawr!");
            reponsesHurt.Add("Rrrrrr!!!");
            reponsesHurt.Add("Mess with the snake, you get the Bytez!");


            responsesCommanded.Add("Guided by the light!");
            responsesCommanded.Add("I follow my ancestors hands");
            responsesCommanded.Add("I hear and obey");

            responsesEquipped.Add("A tool of destruction!");
            responsesEquipped.Add("I will liberate many spirits!");
            responsesEquipped.Add("For the hunt!");

            responsesStuck.Add("Grrr");
            responsesStuck.Add("ARRRRRR");
            responsesStuck.Add("Rrrr!");

            responsesFull.Add("My little hands are full");
            responsesFull.Add("The spirits are willing but I'm overburdened");
            responsesFull.Add("I can't pick up more");

            responsesRandom.Add("I wish my arms were longer");
            responsesRandom.Add("My teeth are bigger than yours");
            responsesRandom.Add("I could go for some hot mice right about now");
            responsesRandom.Add("Where's my copy of 'To Serve Man?'");

            disembarkResponse = "The spirits are stirring";
            boardResponse = "I rejoin my comrades";
        }else if(race == "bashien") {

            SetupGenericResponses();

            reponsesHurt.Add("Owie");
            reponsesHurt.Add("I resent that");
            reponsesHurt.Add("If I get my claws on you...");


            responsesCommanded.Add("Great!");
            responsesCommanded.Add("Really? I'm sleepy");
            responsesCommanded.Add("I'll get there");

            responsesEquipped.Add("Sweet");
            responsesEquipped.Add("Terrific!");
            responsesEquipped.Add("Do I need this?");

            responsesStuck.Add("Rock and a hard place");
            responsesStuck.Add("This is all wrong");
            responsesStuck.Add("Grrrrr");

            responsesFull.Add("My mitts are full");
            responsesFull.Add("I can't carry that Davey");
            responsesFull.Add("I'm too full!");

            responsesRandom.Add("This one's just right!");
            responsesRandom.Add("I personally knew Fuzzy Wuzzy");
            responsesRandom.Add("I need to sharpen my claws");
            responsesRandom.Add("There's something strange about this place");
        } else if(race == "drone"){
            SetupGenericResponses();
            reponsesHurt.Add("I didn't feel that");
            reponsesHurt.Add("You're breaking it!");
            reponsesHurt.Add("You're scratching the paint");

            responsesCommanded.Add("So much effort...");
            responsesCommanded.Add("Is there a hotkey for that?");
            responsesCommanded.Add("Moving");

            responsesEquipped.Add("Upgraded");
            responsesEquipped.Add("Is this compatible?");
            responsesEquipped.Add("Thanks for the free upgrade");

            responsesStuck.Add("I think I'm lagging");
            responsesStuck.Add("I was wall hacking or a minute");
            responsesStuck.Add("Flagrant system error?");

            responsesFull.Add("There's no more room");
            responsesFull.Add("I can't hold on anymore");
            responsesFull.Add("I think my cargo is full");

            responsesRandom.Add("I took the blue pill.");
            responsesRandom.Add("I couldn't imagine watching life through meat eyes"); 
            responsesRandom.Add("I've lived for hundreds of years you know");
            responsesRandom.Add("My connection is a bit spotty");

            disembarkResponse = "This looks really good in HD";
            boardResponse = "I've already seen the ship before";
        } else if(race == "human") {
            SetupGenericResponses();

            reponsesHurt.Add("Just a flesh wound");
            reponsesHurt.Add("Is that all you got?");
            reponsesHurt.Add("I think I lost a tooth");


            responsesCommanded.Add("Got it");
            responsesCommanded.Add("Yeah Yeah");
            responsesCommanded.Add("Yes Sir");

            responsesEquipped.Add("Heck yeah");
            responsesEquipped.Add("This is my gun. There are many like it, but this one is mine.");
            responsesEquipped.Add("Can I open carry this?");

            responsesStuck.Add("Welp");
            responsesStuck.Add("That didn't work");
            responsesStuck.Add("Poop!");

            responsesFull.Add("I'm holding something right now");
            responsesFull.Add("What should I do with my current item?");
            responsesFull.Add("I've already got something boss");

            responsesRandom.Add("You smell that?");
            responsesRandom.Add("Did I leave the door open?");
            responsesRandom.Add("I think I'm going to make it after all!");
            responsesRandom.Add("Ever imagine a 3rd dimension?");

            disembarkResponse = "That's one small step...";
            boardResponse = "I'm glad to be back on the ship";
        } else if (race == "kursha") {
            SetupGenericResponses();
            reponsesHurt.Add("You will die");
            reponsesHurt.Add("I will rip your limbs off");
            reponsesHurt.Add("That'll grow back");


            responsesCommanded.Add("Ok.");
            responsesCommanded.Add("...");
            responsesCommanded.Add("I'm going");

            responsesEquipped.Add("This fits");
            responsesEquipped.Add("Seems ok");
            responsesEquipped.Add("Alright");

            responsesStuck.Add("This was a poor choice");
            responsesStuck.Add("Doesn't work");
            responsesStuck.Add("Hm");

            responsesFull.Add("I already have full tendrils");
            responsesFull.Add("Why would you ask me to carry more");
            responsesFull.Add("I already have enough to carry");

            responsesRandom.Add(" This fleet is circling the drain I tell you!");
            responsesRandom.Add("I'm more intelligent than you");
            responsesRandom.Add("It's hard being this superior");
            responsesRandom.Add("Sushi anyone?");

            disembarkResponse = "My ancestors conquered this place";
            boardResponse = "Your ship is now improved by my presence";
        } else if (race == "sholdro") {
            // No list entries are added here, so FullInvResponse, CommandedResponse and the other
            // pickers find empty lists and stay silent for this race.
            disembarkResponse = "Energy....";
            boardResponse = "The ships aura is very inviting.";
        } else if(race == "robot") {
            reponsesHurt.Add("Error");
            reponsesHurt.Add("Integrity Compromised");
            reponsesHurt.Add("0'//(H");

            responsesCommanded.Add("As you command");
            responsesCommanded.Add("Affirmative");
            responsesCommanded.Add("Beginning Movement Routine");

            responsesEquipped.Add("Upgraded");
            responsesEquipped.Add("Searching for Drivers");
            responsesEquipped.Add("Compatible hardware found");

            responsesStuck.Add("Error");
            responsesStuck.Add("Divide by 0 error");
            responsesStuck.Add("Null Reference Exception");

            responsesFull.Add("Inventory: full");
            responsesFull.Add("I can't do that");
            responsesFull.Add("Inventory: 100%");

            responsesRandom.Add("You will be assimilated");
            responsesRandom.Add("01110011 01110101 01100011 01101000 00100000 01110010 01101111 01100010 01101111 01110100");
            responsesRandom.Add("I had a dream last night.");
            responsesRandom.Add("Do I have a father?");

            disembarkResponse = "Analyzing planet";
            boardResponse = "Loading launch routines";
        } else if(race == "suna") {
            SetupGenericResponses();
            reponsesHurt.Add("I'm sorry");
            reponsesHurt.Add("Why must this happen");
            reponsesHurt.Add("Can't we be friends?");


            responsesCommanded.Add("Of course!");
            responsesCommanded.Add("Off I go");
            responsesCommanded.Add("I'm excited!");

            responsesEquipped.Add("Thank you!");
            responsesEquipped.Add("This is great!");
            responsesEquipped.Add("Love it!");

            responsesStuck.Add("We all make mistakes");
            responsesStuck.Add("I'll need to try again");
            responsesStuck.Add("That didn't seem to work out");

            responsesFull.Add("I have no more room for items");
            responsesFull.Add("Please allow me to drop off the item I already have first");
            responsesFull.Add("I'd love to but I already have an item");

            responsesRandom.Add("I'd love to pollinate somewhere in this area");
            responsesRandom.Add("Humans are also plants. They're human Beans! Get it?");
            responsesRandom.Add("Sometimes I get scared of intelligent meat");
            responsesRandom.Add("I've taken a lichen to you. HA!");
            responsesRandom.Add("Oh my gourd!");
            responsesRandom.Add("I'm feeling beet. Haw!");
            responsesRandom.Add("I have hands so I must be a palm tree. Har har!");
            responsesRandom.Add("I'm so corny. Get it?");
            responsesRandom.Add("How many tickles for a Kursha? Ten-tickles!");

            disembarkResponse = "New soil!";
            boardResponse = "Ships are cold";
        }
    }
    /// <summary>
    /// When true, update() skips the random commentary timer entirely.
    /// </summary>
    public bool dontTalk;
    public int cost = 400;
    public string graveString = "grave";
    public System.Collections.Generic.List<UnityEngine.Vector2> previousPath;
    /// <summary>
    /// 99 is the unrolled default and matches none of the special values 1, 2 or 3 that the roll
    /// methods and handleWandering check, so the crewman behaves as average until
    /// rollForPersonalityType assigns 0 to 3.
    /// </summary>
    public int personalityType = 99;
    public float prevAlpha;
    public SelectedOptions boarddisembark;
    public int autoStation = 0;
    public UnityEngine.Vector2 lastClick;
    public bool barking = false;
    public bool wasReset = false;
    public bool hasMoveCommand = false;
    public Target targetSprite;
    public float boarded;
    public AStar lastPath;
    public System.Collections.Generic.List<string> clickSound;
    /// <summary>
    /// Countdown for idle chatter; update() drains it by a random 0.001 to 0.1 per modspeed-second,
    /// and on reaching zero resets it to 30 and gives a 1-in-100 chance to say a random line.
    /// </summary>
    private float commentaryCounter = 30f;
    public int unhappinessrating = 0;
    public bool noStationUse = false;
    public bool blinks = false;
    /// <summary>
    /// Remaining sickness; handleSickness drains it by 0.01 per modspeed-second while
    /// sickHitcounter drains by 0.1 and deals 1 damage on reaching zero before being refilled from
    /// sickHitCountOG, so with the default 12 a sick crewman is hit every 120 modspeed-seconds.
    /// </summary>
    public float sickCounter;
    public float sickHitcounter = 12f;
    public float sickHitCountOG = 12f;
    public float cpopcool = 3.5f;
    public float cpopcoolog = 3.5f;
    public bool doubleFireDamage;
    public bool halfFireDamage;
    public bool noAir;
    /// <summary>
    /// Capacity checked by addItemToInventory; with the default 1, a second item is refused with a
    /// speech bubble.
    /// </summary>
    public int maxItems = 1;
    /// <summary>
    /// SetPath resets this to 3; missedPointClearPath reads it to choose between retrying the old
    /// end point (above zero) and staying at the current position.
    /// </summary>
    public int pathAttempts = 3;
    public FDrawingSprite pathsprite;
    public bool lowHealth = false;
    public UnityEngine.Vector2 offShipPosition;
    public string sound = "";
    public bool crazyMode = false;
    public bool canLevelUp = true;
    public bool canBeCaptain = true;
    private CrewIcon icon;
    /// <summary>
    /// 999 never equals a rank computed by CalculateRank (0 to 3), so the first update() always
    /// runs CalculateRank and SetRank.
    /// </summary>
    private int previousRank = 999;
    public float lootSpeed;
    public string rankString = "Novice";
    public int index;
    /// <summary>
    /// When true, update() skips updateNeeds, so needs neither drain nor raise conditions.
    /// </summary>
    public bool pauseNeeds = false;
    /// <summary>
    /// These latch flags make each need's status condition get added once when the need falls below
    /// half, and removed once when feed, sleeping or entertain lifts it above 20.
    /// </summary>
    private bool hungry = false;
    public bool angry = false;
    private bool sleepy = false;
    private bool boredy = false;
    public bool cannotDisembark;
    public string currentSHipName;
    public bool cantFindPath = false;
    /// <summary>
    /// Counts down only while hunger, sleep and boredom are all at or below 10; at zero the frown
    /// emote shows and it restarts at 29, so the first frown takes longer than later ones.
    /// </summary>
    private float frownCooldown = 45f;
    public string hairColor = "";
    public bool rolledForLife;
    public bool goAndHarvest = false;
    /// <summary>
    /// Remember the last planet order so missedPointClearPath can put the crewman back into harvest
    /// mode after wiping its state.
    /// </summary>
    public bool previousWasHarvest = false;
    public bool previousWasGuard = false;
    public bool deathGasp = false;
    /// <summary>
    /// Set by rollForTalking and cleared by clearUsing; while in use with a partner it shows the
    /// talking emote and suppresses the use animation in animate.
    /// </summary>
    public bool wantsToTalk;
    public string disembarkResponse;
    public string boardResponse;
    public int elevatorStatus;
    public string elevatorID;

    protected System.Collections.Generic.List<string> healed;
    protected System.Collections.Generic.List<string> reponsesHurt;
    protected System.Collections.Generic.List<string> responsesCommanded;
    protected System.Collections.Generic.List<string> responsesEquipped;
    protected System.Collections.Generic.List<string> responsesStuck;
    protected System.Collections.Generic.List<string> responsesFull;

    public bool commanded;
    public int armor;

    /// <summary>
    /// Waypoints in order; index 0 is the next point to reach. SetPath assigns the caller's list
    /// itself, so later edits through either reference change the same list.
    /// </summary>
    private System.Collections.Generic.List<UnityEngine.Vector2> path = new System.Collections.Generic.List<UnityEngine.Vector2>();
    public float oxygen = 100f;

    /// <summary>
    /// End-marker sprites created while drawing the path; checkIfPointPassed drops the oldest one
    /// per reached point and clearTempSprites removes all.
    /// </summary>
    private System.Collections.Generic.List<CRobject> tempSprites = new System.Collections.Generic.List<CRobject>();

    /// <summary>
    /// Current need levels, with maximums in the *Orig fields. All three drain at 0.005 per
    /// modspeed-second in updateNeeds, so a full hunger of 60 empties after 12000 modspeed-seconds,
    /// sleep of 120 after 24000 and boredom of 80 after 16000.
    /// </summary>
    protected float hunger = 60f;
    public float hungerOrig = 60f;
    protected float sleep = 120f;
    public float sleepOrig = 120f;
    protected float bored = 80f;
    public float boredOrig = 80f;

    /// <summary>
    /// Index passed to ShipManager.getShipByIndex; written by setCurrentShip and
    /// loadSavedFleetIndex.
    /// </summary>
    private int currentShip = 0;
    private CrewmanUpgradeManager upgrades;

    /// <summary>
    /// Frames spent against the ceiling while rising toward the next point; above 11,
    /// checkIfPointPassed treats that point as out of vertical reach. It resets when a point is
    /// reached or the path is cleared.
    /// </summary>
    public int hitCeilingCounter;

    /// <summary>
    /// Shown above the head on planets to mark guard, harvest or attack mode; the three elements
    /// are looked up once in setGraphics and swapped in animate.
    /// </summary>
    private FSprite actionIcon;
    private FAtlasElement harvestElement;
    private FAtlasElement guardElement;
    private FAtlasElement attackElement;
    public int rank;
    private Emoticon emote;
    public bool frowny;
    public bool showRightClick;
    public bool showLeftClick;
    public string firstName;
    public string lastName;
    public bool isMale;
    public bool isFemale;
    public string skinColor;
    public bool didHit;
    /// <summary>
    /// Raised after the destination changes; this class sets it but never clears it.
    /// </summary>
    public bool needsPath;
    public bool workingOnPath;
    public bool standIdle;
    public bool isReparing;
    public bool isUsingStation;
    public bool isUsingSpecial;

    public bool canBeClicked = true;

    /// <summary>
    /// Creates the trait and upgrade managers and the empty response lists that
    /// SetupGenericResponses and SetupExtraesponsesByRace append to. miscFloat, the wander timer,
    /// starts at a random whole number from 15 to 29, because integer Random.Range excludes its
    /// upper bound, which spreads out the first wanders of crewmen built together.
    /// </summary>
    public Crewmen() : base() {
        hoverPriority = 5;
        items = new System.Collections.Generic.List<CRInventoryItem>();
        hoverInfo = "crewman";
        miscFloat = UnityEngine.Random.Range(15, 30);

        upgrades = new CrewmanUpgradeManager();
        traits = new TraitManager();
        reponsesHurt = new System.Collections.Generic.List<string>();
        responsesCommanded = new System.Collections.Generic.List<string>();
        responsesEquipped = new System.Collections.Generic.List<string>();
        responsesStuck = new System.Collections.Generic.List<string>();
        responsesFull = new System.Collections.Generic.List<string>();
        responsesRandom = new System.Collections.Generic.List<string>();
        dyadjust = new System.Collections.Generic.List<PopMod>();
    }

    /// <summary>
    /// Replaces any existing target marker with one sized to ob, lime for friendly and red for
    /// hostile. The old marker and its children are detached first, so a crewman has at most one
    /// marker.
    /// </summary>
    public void SetTarget(CRobject ob, bool hostile) {
        if(targetSprite != null) {
            targetSprite.RemoveAllChildren();
            targetSprite.RemoveFromContainer();
            targetSprite = null;
        }
        UnityEngine.Color targetColor = HexToColor(DBlime());
        if(hostile) {
            targetColor = HexToColor(DBred());
        }
        targetSprite = new Target(ob, ob.width, ob.height, targetColor);
    }

    public bool Arsonist() { return traits.Arsonist(); }
    public bool IsDiplomat() { return traits.IsDiplomat(); }
    public bool Explodes() { return traits.ExplodesONdeath(); }
    public bool IsMedic() { return traits.IsMedic(); }
    public float GetExtraHP() { return extraHP; }
    public bool IsGluttion() { return traits.IsGlutton(); }
    public bool IsColdrice() { return traits.IsColdrice(); }

    /// <summary>
    /// Speaks an equip line on about 2 rolls in 100: Random.Range(0, 100) yields 0 to 99 and only 5
    /// or 6 pass.
    /// </summary>
    public void EquipResponse() {
        int roll = UnityEngine.Random.Range(0, 100);
        if(roll == 5 || roll == 6) {
            if(responsesEquipped != null && responsesEquipped.Count > 0) {
                newMessage(responsesEquipped[UnityEngine.Random.Range(0, responsesEquipped.Count)]);
            }
        }
    }

    public bool Inspires() { return traits.inspires; }
    public bool IsNinja() { return traits.IsNinja(); }

    public System.Collections.Generic.List<CrewmanUpgrade> GetAllUpgrades() { return upgrades.GetAllUpgrades(); }

    public bool IsPugilist() { return traits.IsPugilist(); }
    public bool IsHipster() { return traits.IsHipster(); }

    /// <summary>
    /// Appends the shared lines that every race calling it gets, ahead of the race's own lines.
    /// </summary>
    public void SetupGenericResponses() {
        reponsesHurt.Add("Owch");
        reponsesHurt.Add("That hurt");
        reponsesHurt.Add("Hah!");

        responsesCommanded.Add("On my way");
        responsesCommanded.Add("Moving");
        responsesCommanded.Add("Ok");

        responsesEquipped.Add("Nice!");
        responsesEquipped.Add("Fits perfect");
        responsesEquipped.Add("Equipped");

        responsesStuck.Add("Whoops");
        responsesStuck.Add("Darn");
        responsesStuck.Add("Missed it");

        responsesFull.Add("I'm already carrying something");
        responsesFull.Add("I need to drop off what I have first");
        responsesFull.Add("I'm carrying too much");

        responsesRandom.Add("I'm not crazy you're crazy");
        responsesRandom.Add("Would you look at that");
        responsesRandom.Add("I like space");
        responsesRandom.Add("Hm");
    }

    /// <summary>
    /// Picks one full-inventory line uniformly; Range(0, Count) never returns Count, so the index
    /// is always valid, and an empty list keeps the crewman silent.
    /// </summary>
    public void FullInvResponse() {
        if(responsesFull.Count > 0) {
            int num = UnityEngine.Random.Range(0, responsesFull.Count);
            newMessage(responsesFull[num]);
        }
    }

    public void CommandedResponse() {
        if(responsesCommanded.Count > 0) {
            int num = UnityEngine.Random.Range(0, responsesCommanded.Count);
            newMessage(responsesCommanded[num]);
        }
    }

    /// <summary>
    /// Returns true with a percent chance taken from the traits: with a chance of 25, Range(0, 100)
    /// gives 0 to 99 and 25 of those values are below 25. A chance of zero or less returns false
    /// without rolling.
    /// </summary>
    public bool stealCoin() {
        if(traits.GetChanceToTakeMoney() > 0 && UnityEngine.Random.Range(0, 100) < traits.GetChanceToTakeMoney()) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Attaches a brain slug sprite at sortZ 5 only for the five listed races; for any other race
    /// brainSlug is left as it was.
    /// </summary>
    public void addBrainSlug() {

        if(race == "human" || race == "anoa" || race == "suna" || race == "kaidun" || race == "kursha") {
            brainSlug = new CrewSpriteSegment();
            brainSlug.colorName = "brainslug";
            CrewGenerator.generateSpecificHelmetToSpriteSegement(brainSlug, race);

            AddChild(brainSlug);
            brainSlug.sortZ = 5f;
        }
    }

    /// <summary>
    /// Attaches the krill sprite and swaps the gun for a Krill whose ammo mirrors the hunger need:
    /// max ammo is hungerOrig and current ammo is hunger, so a crewman at 30 of 60 hunger starts
    /// with 30 of 60 ammo. UpdateKrill keeps the two in step each frame.
    /// </summary>
    public void addKrill() {
        krill = new CrewSpriteSegment();
        krill.colorName = "krill";


        CrewGenerator.generateSpecificShirtToSpriteSegement(krill, race);

        AddChild(krill);
        krill.sortZ = 6;

        swapGun(new Krill());
        getGun().maxAmmo = hungerOrig;
        getGun().currentAmmo = hunger;

    }

    public bool likesDeath() {
        return traits.likesdeath();
    }

    public float chanceToSurvive() {
        return traits.chanceToLive;
    }

    public void addTempSprite(CRobject ob) {
        tempSprites.Add(ob);
    }

    /// <summary>
    /// Sets the dead flag and zero health with no death effects; isDead reports the flag.
    /// </summary>
    public void kill() {
        health = 0f;
        dead = true;
    }

    /// <summary>
    /// Adds an item when it is valid and there is room. A null item, an empty saveName or an empty
    /// sprite string is rejected with only a log line. An accepted item attaches an "item" status
    /// condition with a cooldown of 1e10, so its icon stays up. A full inventory produces a fixed
    /// speech bubble rather than one of the race's full-inventory lines.
    /// </summary>
    public void addItemToInventory(CRInventoryItem item) {
        if(item == null || item.saveName == "" || item.getSpriteString() == "") {
            UnityEngine.Debug.Log("nothing!");
            return;
        }
        if(items == null) {
            items = new System.Collections.Generic.List<CRInventoryItem>();
        }
        if(items.Count < maxItems) {
            items.Add(item);

            StatusCondition c = new StatusCondition();
            c.name = "item";
            c.cooldown = 10000000000f;
            c.iconString = "hasitemicon";
            AddCondition(c);
        } else {
            newMessage("I'm carrying too much.");
        }
    }

    public int getExtraCoins() {
        return traits.getExtraCoins();
    }

    public float chanceTOMisfire() {
        return traits.misfireChance;
    }

    public void moveByYspeed() {
        desiredPosition.y += yspeed;
    }

    /// <summary>
    /// Rebuilds the planet command menu in a fixed order: gather, guard, return, then reload only
    /// when a gun exists with maxAmmo under 10000, which leaves reload off guns given a very large
    /// ammo capacity.
    /// </summary>
    public void setPlanetOptions() {
        options.clearOptions();
        SELoption sel = new SELoption();
        sel.setAsGather();
        options.addOption(sel);

        SELoption sel3 = new SELoption();
        sel3.setAsGuard();
        options.addOption(sel3);

        SELoption sel2 = new SELoption();
        sel2.setAsReturn();
        options.addOption(sel2);

        if(getGun() != null && getGun().maxAmmo < 10000) {
            SELoption sel4 = new SELoption();
            sel4.setAsReload();
            options.addOption(sel4);
        }
    }

    /// <summary>
    /// Adds a trait unless one with the same name is present, so duplicates are ignored. extraHP is
    /// then recomputed from upgrades plus the trait HP adjustment rather than incremented. Blue or
    /// radioactive traits tint the crewman at once. The floating text and alert appear only when
    /// CrewmenManager knows this crewman's id, so unregistered crewmen gain traits quietly.
    /// </summary>
    public void addTrait(Trait t) {
        for(int k = 0; k < traits.getAllTraits().Count; k++) {
            if(traits.getAllTraits()[k].name == t.name) {
                return;
            }
        }
        traits.addTrait(t);

        extraHP = upgrades.GetHpBoost() + traits.HPadjustment;

        if(t.blueMyself) {
            BlueMyself();
        }
        if(t.isRadioactive) {
            GreenMyself();
        }

        if(CrewmenManager.getCrewmanById(id) != null) {
            TextFX fx = new TextFX("+trait", UnityEngine.Vector2.zero, UnityEngine.Color.yellow);
            this.AddChild(fx);
            SpecialFX.runTextEffect(fx);
            UI_Alert.NewAlert("NEW TRAIT", firstName + " " + lastName + " gained the trait " + t.name + "!");
        }

    }

    /// <summary>
    /// Adds an upgrade unless four are already installed. Any existing personal shield is torn down
    /// first and its health remembered; after the upgrade, a new shield is built only if the set
    /// includes one, inheriting that health, or 10 when there was no shield before. extraHP is
    /// zeroed before the upgrade is added. Notices go to the HUD detail line on a planet and to a
    /// single-string alert on a ship.
    /// </summary>
    public void addUpgrade(CrewmanUpgrade t) {
        if(upgrades.GetAllUpgrades().Count >= 4) {
            return;
        }

        float shieldHealth = 10f;
        if(shield != null) {
            shieldHealth = shield.health;
            shield.Clear();
            shield = null;
        }
        extraHP = 0f;

        upgrades.addUpgrade(t);

        // Adjust HP based on all possible sources...
        extraHP = upgrades.GetHpBoost() + traits.HPadjustment;

        if(upgrades.HasShield()) {
            shield = new PersonalShield();
            shield.health = shieldHealth;
        }

        if(CrewmenManager.getCrewmanById(id) != null) {
            TextFX fx = new TextFX("+upgrade", UnityEngine.Vector2.zero, UnityEngine.Color.yellow);
            this.AddChild(fx);
            SpecialFX.runTextEffect(fx);

            if(CrewmenManager.onPlanet) {
                TextAlertManager.newHUDdetailstring(firstName + " " + lastName + " gained the upgrade " + t.name);
            } else {
                TextAlertManager.newSingleStringAlert(firstName + " " + lastName + " gained the upgrade " + t.name);
            }


            UI_MinorUpdates.NewUpdate(firstName + " " + lastName + " gained the upgrade " + t.name);
        }
    }

    public int getPathCount() {
        return path.Count;
    }

    public void addPathPoint(UnityEngine.Vector2 v) {
        path.Add(v);
    }

    /// <summary>
    /// Adopts the caller's list as the path and grants three fresh retry attempts for
    /// missedPointClearPath.
    /// </summary>
    public void SetPath(System.Collections.Generic.List<UnityEngine.Vector2> points) {
        path = points;
        pathAttempts = 3;
    }

    /// <summary>
    /// Redraws the full path as a line from just under the crewman through points drawn 8 px lower,
    /// coloured cyan, green when heading to a station, or red when attacking. The last point gets
    /// an end marker registered as a temp sprite, so checkIfPointPassed and clearTempSprites can
    /// remove it. Sprites join the display only when the crewman has a container; otherwise
    /// pathsprite is kept but not shown.
    /// </summary>
    public void SetPathSprite() {

        if(pathsprite != null) {
            pathsprite.RemoveFromContainer();
            pathsprite.Clear();
            pathsprite = null;
        }

        FDrawingSprite fds = new FDrawingSprite();

        fds = new FDrawingSprite("misc_block_1x1");
        fds.SetLineThickness(1f);
        fds.SetLineColor(HexToColor(DBcyan()));
        if(isUsingStation) {
            fds.SetLineColor(HexToColor(DBgreen()));
        } else if(isAttacking) {
            fds.SetLineColor(HexToColor(DBred()));
        }
        fds.SetLineCapStyle(FTDrawingCapStyle.SQUARE);

        fds.MoveTo(x, y - 8f);

        for(int j = 0; j < path.Count; j++) {
            fds.LineTo(path[j].x, path[j].y - 8f);
            if(j == path.Count - 1) {
                CRobject mark = new CRobject();
                mark.setSprite("endmarker");

                mark.SetPosition(path[j].x, path[j].y - 8f);

                addTempSprite(mark);
                if(container != null) {
                    container.AddChild(mark);
                    mark.sortZ = 4.1f;
                }
            }
        }

        if(container != null) {

            fds.MoveToBack();
            fds.sortZ = 4f;
            container.AddChild(fds);
        }

        pathsprite = fds;
    }

    public void clearPath() {
        path.Clear();
    }

    public void removePathPointAtIndex(int i) {
        path.RemoveAt(i);
    }

    /// <summary>
    /// Returns the point at i, or Vector2.zero when i is past the end; a negative i still makes the
    /// list throw.
    /// </summary>
    public UnityEngine.Vector2 getPathVectFromIndex(int i) {
        if(i < path.Count) {
            return path[i];
        } else {
            return UnityEngine.Vector2.zero;
        }
    }

    /// <summary>
    /// Moves the crewman to another ship's map. If the ship differs from the current one while the
    /// crewman is using something, the old ship's station with that id is released and clearUsing
    /// resets the crewman's usage. The index and name are then updated, and unless the crewman
    /// already sits in this ship's map it is added there at a random spot. ship must be non-null,
    /// since its name is read.
    /// </summary>
    public void setCurrentShip(Ship ship, int index) {

        if(ship != ShipManager.getShipByIndex(getCurrentShipIndex()) && inUse == true) {
            Ship old = ShipManager.getShipByIndex(getCurrentShipIndex());
            if(old != null) {
                Stations oldsta = old.GetStationById(itemToUse);
                if(oldsta != null) {
                    oldsta.clearUser();
                }

                clearUsing();
            }
        }
        this.currentShip = index;
        this.currentSHipName = ship.shipName;
        if(container == null) {
            ship.map.AddChild(this);
            this.sortZ = 6;
            this.setTotallyAtPosition(ship.getRandomSpotOnShip());
        } else if(container != null) {
            if(container != ship.map) {
                ship.map.AddChild(this);
                this.sortZ = 6;
                this.setTotallyAtPosition(ship.getRandomSpotOnShip());
            }
        }

    }

    public int getCurrentShipIndex() {
        return this.currentShip;
    }

    public void loadSavedFleetIndex(int i) {
        this.currentShip = i;
    }



    /// <summary>
    /// Places the health bar below the sprite: with height 32 and a bar 4 high, y = -16 - 3 - 2 =
    /// -21; it is also nudged one pixel right.
    /// </summary>
    public void ManuallyMoveHealthbarToBottom() {
        healthbar.y = -(this.height / 2f) - 3f - (healthbar.height / 2f);
        healthbar.x += 1f;
    }

    /// <summary>
    /// Recreates the health bar from scratch and places it above the sprite, 17 px plus half its
    /// height.
    /// </summary>
    public void addHealthBar() {
        if(healthbar != null) {
            healthbar.RemoveAllChildren();
            healthbar.RemoveFromContainer();
            healthbar = null;
        }
        if(healthbar == null) {
            SetupHealthBar();

            healthbar.y = 17f + (healthbar.height / 2f);
        }
    }

    public bool leveled() {
        return leveledUP;
    }

    public void clearedLeveled() {
        leveledUP = false;
    }

    /// <summary>
    /// Checks each skill for a level-up in the order engineering, scanning, navigation, tactical,
    /// repair. A skill levels when its experience reaches its level plus one, e.g. engineering 3
    /// needs engEXP 4; experience then resets to zero, so excess is lost and each skill gains at
    /// most one level per call. Each level-up recalculates rank and, except repair, refreshes the
    /// station modifier when the crewman is using a station. If several skills level in one call,
    /// only the last message reaches the alert, because str is overwritten.
    /// </summary>
    public void checkEXPUP() {
        string str = "";
        int rareEvent = 9999;
        if(this.engEXP >= (float)(this.engineeringLevel + 1)) {
            this.engEXP = 0f;
            this.engineeringLevel++;

            str = this.firstName + " " + this.lastName + " Leveled up Engineering to " + this.engineeringLevel;


            FXObject fx = new FXObject();
            fx.callLevelUpEffect();
            LevelUpFlash();
            this.AddChild(fx);
            SpecialFX.runSpecialEffect(fx);

            TextFX fx2 = new TextFX("+Engineering", UnityEngine.Vector2.zero, UnityEngine.Color.black);
            this.AddChild(fx2);
            SpecialFX.runTextEffect(fx2);
            CalculateRank();

            rareEvent = UnityEngine.Random.Range(0, 1000);
            if(this.inUse) {
                Stations sta = ShipManager.getShipByIndex(currentShip).GetStationById(itemToUse);
                if(sta != null) {
                    CrewmenManager.SetUserModifier(sta, this, this.okToPassBonus());
                }

            }
        }
        if(this.scanEXP >= (float)(this.scanLevel + 1)) {
            this.scanEXP = 0f;
            this.scanLevel++;

            str = this.firstName + " " + this.lastName + " Leveled up Scanning to " + this.scanLevel;


            FXObject fx = new FXObject();
            fx.callLevelUpEffect();
            this.AddChild(fx);
            LevelUpFlash();
            SpecialFX.runSpecialEffect(fx);

            TextFX fx2 = new TextFX("+Scan", UnityEngine.Vector2.zero, UnityEngine.Color.black);
            this.AddChild(fx2);
            SpecialFX.runTextEffect(fx2);

            CalculateRank();

            rareEvent = UnityEngine.Random.Range(0, 1000);
            if(this.inUse) {
                Stations sta = ShipManager.getShipByIndex(currentShip).GetStationById(itemToUse);
                if(sta != null) {
                    CrewmenManager.SetUserModifier(sta, this, this.okToPassBonus());
                }

            }
        }
        if(this.navEXP >= (float)(this.navigationLevel + 1)) {
            this.navEXP = 0f;
            this.navigationLevel++;

            str = this.firstName + " " + this.lastName + " Leveled up Navigation to " + this.navigationLevel;


            FXObject fx = new FXObject();
            fx.callLevelUpEffect();
            LevelUpFlash();
            this.AddChild(fx);
            SpecialFX.runSpecialEffect(fx);

            TextFX fx2 = new TextFX("+Navigation", UnityEngine.Vector2.zero, UnityEngine.Color.black);
            this.AddChild(fx2);
            SpecialFX.runTextEffect(fx2);

            CalculateRank();

            rareEvent = UnityEngine.Random.Range(0, 1000);

            // Only the navigation branch plays the level-up sounds.
            CRSoundManager.playSoundEffect("levelup1");
            CRSoundManager.playSoundEffect("levelup2");
            if(this.inUse) {
                Stations sta = ShipManager.getShipByIndex(currentShip).GetStationById(itemToUse);
                if(sta != null) {
                    CrewmenManager.SetUserModifier(sta, this, this.okToPassBonus());
                }

            }
        }
        if(this.tactEXP >= (float)(this.tacticalLevel + 1)) {
            this.tactEXP = 0f;
            this.tacticalLevel++;

            str = this.firstName + " " + this.lastName + " Leveled up Tactical to " + this.tacticalLevel;

            // Only tactical raises leveledUP, which leveled() reports and clearedLeveled() resets;
            // it also skips the FXObject burst the other skills show.
            this.leveledUP = true;

            LevelUpFlash();

            TextFX fx2 = new TextFX("+Tactical", UnityEngine.Vector2.zero, UnityEngine.Color.black);
            this.AddChild(fx2);
            SpecialFX.runTextEffect(fx2);

            CalculateRank();

            rareEvent = UnityEngine.Random.Range(0, 1000);

            if(this.inUse) {
                Stations sta = ShipManager.getShipByIndex(currentShip).GetStationById(itemToUse);
                if(sta != null) {
                    CrewmenManager.SetUserModifier(sta, this, this.okToPassBonus());
                }
            }
        }
        if(this.repEXP >= (float)(this.repairLevel + 1)) {
            this.repEXP = 0f;
            this.repairLevel++;

            str = this.firstName + " " + this.lastName + " Leveled up Repair to " + this.repairLevel;

            FXObject fx = new FXObject();
            fx.callLevelUpEffect();
            LevelUpFlash();
            this.AddChild(fx);
            SpecialFX.runSpecialEffect(fx);

            TextFX fx2 = new TextFX("+Repair", UnityEngine.Vector2.zero, UnityEngine.Color.black);
            this.AddChild(fx2);
            SpecialFX.runTextEffect(fx2);

            CalculateRank();
            rareEvent = UnityEngine.Random.Range(0, 1000);
        }
        //Rare Trait
        if(rareEvent == 1986) {
            this.addTrait(new Trait_inspires());
        }

        // An empty str means no skill leveled in this call.
        if(str.Length > 0) {
            UI_Alert.NewAlert("Level Up", str);
        }
    }

    /// <summary>
    /// Adds per-frame experience to the skill matching the station, unless tactical pause is on or
    /// canLevelUp is false. The rate is 0.025 plus bonus, trait modifier and a one-shot temporary
    /// modifier, times deltaTime, divided by 1 on a ship, 8 on a planet, or 16 on a planet under
    /// fast-forward. With no bonuses on a ship that is 0.025 per second, so level 0 to 1 (1
    /// experience) takes 40 seconds, and 320 on a planet.
    /// </summary>
    public void usingAStationGetExp(Stations station, bool inspired) {

        float bonus = 0;
        int modifier = 1;
        if(CrewmenManager.onPlanet) {
            modifier = 8;
        }

        if(CrewmenManager.onPlanet && PUFastForward.FastForward()) {
            modifier *= 2;
        }


        if(!PauseManager.tacticalPause) {

            if(inspired) {
                // Bonuses do not add up: active combat without victory overwrites the inspired
                // 0.001 with 0.002.
                bonus = 0.001f;
            }

            if(UI_Combat.Active() && !EnemyShipManager.HasVictory()) {
                bonus = 0.002f;
            }

            if(this.canLevelUp == true) {
                // A station under repair feeds repair experience instead of its own skill, at the
                // higher 0.055 base.
                if(!station.isBeingRepaired) {
                    if(station.isEngineering) {
                        // takeTempEXPmod zeroes the trait's temporary modifier as it reads it, so
                        // only the branch that runs spends it; update() restores it each frame
                        // through SETtempEXP when any crewman in the same container has a crew
                        // experience modifier.
                        this.engEXP += (0.025f + bonus + traits.getEXPmodifier() + (takeTempEXPmod() * 0.1f * SettingsManager.modspeed)) * UnityEngine.Time.deltaTime / modifier;
                    } else if(station.isTactical) {
                        this.tactEXP += (0.025f + bonus + traits.getEXPmodifier() + (takeTempEXPmod() * 0.1f * SettingsManager.modspeed)) * UnityEngine.Time.deltaTime / modifier;

                        //ADJUSTMENT 6/15 : Adding in the nee need to defeat an enemy ship before gaining free trait
                        if(UI_Combat.Active() && EnemyShipManager.HasVictory() && tactEXP % 2 == 0 && UnityEngine.Random.Range(0, 1000) == 7) {
                            addTrait(new Trait_Tactician());
                        }
                    } else {
                        if(station.isScanner) {
                            this.scanEXP += (0.025f + bonus + traits.getEXPmodifier() + (takeTempEXPmod() * 0.1f * SettingsManager.modspeed)) * UnityEngine.Time.deltaTime / modifier;
                        } else if(station.isNavigation) {
                            this.navEXP += (0.025f + bonus + traits.getEXPmodifier() + (takeTempEXPmod() * 0.1f * SettingsManager.modspeed)) * UnityEngine.Time.deltaTime / modifier;
                        }
                    }
                } else {

                    //Does exp twice as fast
                    this.repEXP += (0.055f + bonus + traits.getEXPmodifier() + (takeTempEXPmod() * 0.1f * SettingsManager.modspeed)) * UnityEngine.Time.deltaTime / modifier;
                }
            }
        }
    }

    /// <summary>
    /// Parameters arrive as nav, eng, scan, tact, so callers must pass them in this order, not the
    /// order the fields are assigned.
    /// </summary>
    public void setStats(int nav, int eng, int scan, int tact) {
        this.engineeringLevel = eng;
        this.navigationLevel = nav;
        this.scanLevel = scan;
        this.tacticalLevel = tact;
    }

    public void SetRepLevel(int rep) {
        this.repairLevel = rep;
    }

    /// <summary>
    /// Skill levels and their experience; a level-up needs experience equal to level plus one.
    /// </summary>
    protected int scanLevel = 0;
    protected int tacticalLevel = 0;
    protected int navigationLevel = 0;
    protected int engineeringLevel = 0;
    protected int repairLevel = 0;
    public float scanEXP;
    public float tactEXP;
    public float navEXP;
    public float engEXP;
    public float repEXP;

    public bool isCaptain;
    public int getScannerLevel() {
        return scanLevel;
    }

    public int getNavigationLevel() {
        return navigationLevel;
    }

    public int getEngineeringLevel() {
        return engineeringLevel;
    }

    public int getTacticalLevel() {
        return tacticalLevel;
    }

    public int getRepairLevel() {
        return repairLevel;
    }

    public float getRepairMod() {
        return traits.GetRepairModifier();
    }

    private bool leveledUP = false;

    private int roomNo = 0;

    public void upateRoomNo(int room) {
        if(roomNo != room) {
            roomNo = room;
        }
    }

    public int roomNumber() {
        return roomNo;
    }

    /// <summary>
    /// Chooses and advances the body animation, then updates selection visuals, the low-HP
    /// condition and the planet action icon. While in use the crewman is grayed, placed just behind
    /// others (sortZ 4.9) and given a lower hover priority; leaving use restores them. Animation
    /// codes written here: 1 standing, 2 airborne, 3 running, 4 standing with gun, 5 running with
    /// gun, 6 punching, 999 shooting while standing. A punch request returns early, skipping the
    /// selector, low-HP and icon updates for that frame.
    /// </summary>
    public void animate() {
        if(!PauseManager.tacticalPause) {
            if(inUse) {
                GrayOut();
                sortZ = 4.9f;
                hoverPriority = 4;
            } else if(grayedOut) {
                RemoveGray();
                sortZ = 5f;
                hoverPriority = 5;
            }

            // The gun counts as shown while attacking, and also while guarding with a gun that
            // needs no punch animation, in which case it is made visible.
            bool showGun = isAttacking;
            if(guard && !showGun && getGun() != null && !getGun().requiresPunchAnimation) {
                showGun = true;
                if(!getGun().isVisible) {
                    getGun().isVisible = true;
                }
            }

            if(getHealth() > 0f) {
                if(!inUse) {
                    if(!onLadder) {
                        if(pleasePunch) {
                            punchAnim();
                            currentAnimation = 6;
                            return;
                        }
                        // Anger appears as a red tint; once that red is seen on the head or single
                        // sprite, the flag clears and the tint returns to white.
                        if(angry) {
                            if(!isSingleSprite) {
                                if(head.currentColor() == UnityEngine.Color.red) {
                                    angry = false;
                                    head.setColor(UnityEngine.Color.white);
                                }
                            } else if(currentColor() == UnityEngine.Color.red) {
                                angry = false;
                                setColor(UnityEngine.Color.white);
                            }
                        }

                        if(xspeed != 0f && onGround) {
                            if(!isSingleSprite && head.y != 0f) {
                                resetYAnimValues();
                            }
                            if(!showGun || getGun() == null || getGun().requiresPunchAnimation) {
                                // Knockback overrides running: when half the knockback speed
                                // exceeds the run speed the jump pose plays, e.g. knockX 10
                                // against xspeed 3 gives 5 > 3.
                                if(UnityEngine.Mathf.Abs(knockX / 2f) > UnityEngine.Mathf.Abs(xspeed)) {
                                    jumpAnim();
                                } else {
                                    runanim();
                                }
                                currentAnimation = 3;
                            } else {
                                currentAnimation = 5;
                                if(UnityEngine.Mathf.Abs(knockX / 2f) > UnityEngine.Mathf.Abs(xspeed)) {
                                    jumpAnim();
                                } else {
                                    runshootanim();
                                }
                            }
                        }

                        // Checking currentAnimation != 2 starts the jump animation once per
                        // airborne stretch instead of every frame.
                        if(!onGround && yspeed != 0f && currentAnimation != 2) {
                            if(singleSprite == null && head != null && head.y != 0f) {
                                resetYAnimValues();
                            }
                            jumpAnim();
                            currentAnimation = 2;
                        }

                        if(currentAnimation == 1 && !showGun) {
                            if(UnityEngine.Mathf.Abs(knockX / 2f) > UnityEngine.Mathf.Abs(xspeed)) {
                                jumpAnim();
                            } else {
                                idleAnimate();
                                standanim();
                            }
                        } else if(xspeed == 0f && onGround && !showGun && currentAnimation != 1) {
                            if(UnityEngine.Mathf.Abs(knockX / 2f) > UnityEngine.Mathf.Abs(xspeed)) {
                                jumpAnim();
                            } else {
                                isMoving = false;
                                standanim();
                                currentAnimation = 1;
                            }
                        } else if(xspeed == 0f && onGround && showGun) {
                            if(head != null && head.y != 0f) {
                                resetYAnimValues();
                            }
                            currentAnimation = 4;
                            // A gun with a hide cooldown shows the shooting stance only while
                            // visible and falls back to the plain stance once hidden.
                            if(getGun() != null && getGun().hideCooldownOG > 0f) {
                                if(getGun().isVisible) {
                                    if(UnityEngine.Mathf.Abs(knockX / 2f) > UnityEngine.Mathf.Abs(xspeed)) {
                                        jumpAnim();
                                    } else {
                                        currentAnimation = 999;
                                        standshootanim();
                                    }
                                } else if(UnityEngine.Mathf.Abs(knockX / 2f) > UnityEngine.Mathf.Abs(xspeed)) {
                                    jumpAnim();
                                } else {
                                    standanim();
                                }
                            } else if(UnityEngine.Mathf.Abs(knockX / 2f) > UnityEngine.Mathf.Abs(xspeed)) {
                                jumpAnim();
                            } else {
                                standshootanim();
                            }
                        }
                    } else {
                        if(head != null && head.y != 0f) {
                            resetYAnimValues();
                        }
                        climbAnim();
                    }
                } else if(!wantsToTalk) {
                    useAnim();
                    // crazyMode runs the use animation three times per frame.
                    if(crazyMode) {
                        useAnim();
                        useAnim();
                    }
                }
            }
        }

        // Click hints take over the selector: while showRightClick or showLeftClick is set the
        // selector shows that hint, and selecting the crewman clears both. Otherwise the selector
        // shows only while selected, though a red selector is left visible.
        if(!showRightClick && !showLeftClick) {
            if(isSelected) {
                selectSprite.isVisible = true;
                selectSprite.animate();
                if(!selectSprite.isVisible) {
                    selectSprite.isVisible = true;
                }
            } else if(selectSprite.isVisible && selectSprite.currentColor() != UnityEngine.Color.red) {
                selectSprite.isVisible = false;
            }
        } else {
            if(isSelected) {
                showRightClick = false;
                showLeftClick = false;
            }
            if(showRightClick) {
                if(!selectSprite.isVisible) {
                    selectSprite.isVisible = true;
                }
                selectSprite.ShowRightClicks();
            } else if(showLeftClick) {
                if(!selectSprite.isVisible) {
                    selectSprite.isVisible = true;
                }
                selectSprite.ShowLeftClick();
            }
        }

        // Below a tenth of maximum HP (under 10 of 100) a persistent "lowhp" condition is added
        // once; on recovery its cooldown is set to 1 instead of removing it here.
        if(!lowHealth && getHealth() < GetHpOriginal() / 10f) {
            StatusCondition sc = new StatusCondition();
            sc.name = "lowhp";
            sc.cooldown = 10000000000f;
            sc.iconString = "lowhp";
            AddCondition(sc);
            lowHealth = true;
        } else if(lowHealth && getHealth() >= GetHpOriginal() / 10f && conditions.Count > 0) {
            lowHealth = false;
            foreach(StatusCondition sc in conditions) {
                if(sc.name == "lowhp") {
                    sc.cooldown = 1f;
                }
            }
        }

        // On planets the action icon shows attack over guard over harvest, and is hidden with none
        // of the three. actionIcon is dereferenced before its null check, so setGraphics must have
        // created it.
        if(CrewmenManager.onPlanet) {
            if(!isAttacking) {
                if(guard) {
                    if(actionIcon.element != guardElement) {
                        actionIcon.element = guardElement;
                    }
                    if(!actionIcon.isVisible) {
                        actionIcon.isVisible = true;
                    }
                } else if(goAndHarvest) {
                    if(actionIcon.element != harvestElement) {
                        actionIcon.element = harvestElement;
                    }
                    if(!actionIcon.isVisible) {
                        actionIcon.isVisible = true;
                    }
                }
            } else {
                if(!actionIcon.isVisible) {
                    actionIcon.isVisible = true;
                }
                if(actionIcon.element != attackElement) {
                    actionIcon.element = attackElement;
                }
            }
            if(actionIcon != null && actionIcon.isVisible && !guard && !goAndHarvest && !isAttacking) {
                actionIcon.isVisible = false;
            }
        }
    }

    public Selector GetSelector() {
        return selectSprite;
    }

    /// <summary>
    /// Decides whether a crewman at or below a quarter of max boredom (20 of 80) and not in use
    /// should seek a random station. Two rolls must pass: a window in 0 to 999 (1 value, or 10 for
    /// personality 2), then above 70 in 0 to 99 (29 values, or above 40 giving 59 for personality
    /// 2). Per call that is about 0.029 percent normally and 0.59 percent for personality 2.
    /// </summary>
    public bool rollForRandomStation() {
        if(bored <= (this.boredOrig / 4) && !inUse) {
            int roll = UnityEngine.Random.Range(0, 1000);
            int end = 502;

            if(personalityType == 2) {
                end = 511;
            }

            if(roll >= 501 && roll < end) {
                roll = UnityEngine.Random.Range(0, 100);
                end = 70;

                if(personalityType == 2) {
                    end = 40;
                }

                if(roll > end) {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Same two-roll scheme for starting a conversation, but only when idle: a path, being in use,
    /// or already talking returns at once. Personality 1 widens the first window to 50 values and
    /// lowers the second bar to above 45 (54 in 100), giving 2.7 percent per call against 0.029
    /// percent otherwise. Success only sets wantsToTalk.
    /// </summary>
    public void rollForTalking() {

        if(getPath().Count > 0 || inUse || IsTalking()) {
            return;
        }
        if(bored <= (this.boredOrig / 4)) {


            int roll = UnityEngine.Random.Range(0, 1000);

            if(inUse) {
                roll -= 100;
            }

            int end = 502;

            if(personalityType == 1) {
                end = 551;
            }

            if(roll >= 501 && roll < end) {
                roll = UnityEngine.Random.Range(0, 100);
                end = 70;

                if(personalityType == 1) {
                    end = 45;
                }

                if(roll > end) {
                    wantsToTalk = true;
                }
            }
        }
    }

    public void standTheCrewman() {
        standanim();
    }

    /// <summary>
    /// The bubble sits a quarter width right and just under half the height up, in the crewman's
    /// container.
    /// </summary>
    public void newMessage(string str) {
        SpecialFX.NewSpeechBubble(container, this, new UnityEngine.Vector2((this.width / 4f), (this.height / 2f) - 2f), str);
    }

    public void setBored() {
        bored = this.boredOrig / 2f;
    }

    /// <summary>
    /// Ends a conversation when both partners want to talk and are in use, boredom is above three
    /// quarters of max (over 60 of 80) and a roll above 50 in 0 to 99 passes (49 in 100). The
    /// partner is the crewman whose id is in itemToUse, and it is released only if its itemToUse
    /// points back here. Each gets a waypoint from 16 px left to 15 px right of where it stands. If
    /// this crewman has a brain slug and the partner does not, a 1-in-100 roll runs addBrainSlug
    /// and posts an alert naming the partner.
    /// </summary>
    public void checkForChatBreak() {
        if(wantsToTalk && inUse && bored > (this.boredOrig / 100f * 75f) && UnityEngine.Random.Range(0, 100) > 50) {
            Crewmen friend = CrewmenManager.getCrewmanById(itemToUse);
            if(friend != null && friend.wantsToTalk && friend.inUse && friend.itemToUse == this.id) {
                friend.clearUsing();
                friend.addPathPoint(new UnityEngine.Vector2(friend.x + UnityEngine.Random.Range(-16, 16), friend.y));
                friend.needsPath = true;

                if(brainSlug != null && friend.brainSlug == null) {
                    if(UnityEngine.Random.Range(0, 100) == 56) {
                        addBrainSlug();
                        string lastNamestring = friend.lastName;
                        // A lastName of a single space is treated as empty so the alert text has
                        // no doubled space; otherwise a trailing space separates it from the next
                        // word.
                        if(lastNamestring == " ") {
                            lastNamestring = "";
                        } else {
                            lastNamestring += " ";
                        }
                        TextAlertManager.newSingleStringAlert(friend.firstName + " " + lastNamestring + "has acquired a brain slug.");
                        UI_MinorUpdates.NewUpdate(friend.firstName + " " + lastNamestring + "has acquired a brain slug.");
                    }
                }
            }
            clearUsing();
            addPathPoint(new UnityEngine.Vector2(x + UnityEngine.Random.Range(-16, 16), y));
            needsPath = true;
        }
    }

    /// <summary>
    /// Sets all needs to 19: above the 15 at which okToPassBonus fails and the need emotes show,
    /// and above the 10 frown threshold, but below the 20 that feed, sleeping and entertain require
    /// to clear a need's flag.
    /// </summary>
    public void killNeeds() {
        bored = 19;
        hunger = 19;
        sleep = 19;
    }

    /// <summary>
    /// False when any need is at or below 15; checkEXPUP and updateNeeds pass this to
    /// CrewmenManager.SetUserModifier for the station in use.
    /// </summary>
    public bool okToPassBonus() {
        bool ok = true;

        if(hunger <= 15 || sleep <= 15 || bored <= 15) {
            ok = false;
        }
        return ok;
    }

    /// <summary>
    /// True only when every need is at or below 1.
    /// </summary>
    public bool hatesLife() {
        bool ok = false;

        if(bored <= 1 && hunger <= 1 && sleep <= 1) {
            ok = true;
        }
        return ok;
    }

    /// <summary>
    /// Per-frame needs upkeep, skipped under tactical pause and in combat. It keeps the talking
    /// emote in step with wantsToTalk, marks the crewman frowny (condition, alert, station modifier
    /// refresh) the first time all needs are at or below 10, drains each positive need, offers
    /// low-need emotes, and adds each need's status condition once when it falls under half its
    /// maximum.
    /// </summary>
    private void updateNeeds() {


        if(!PauseManager.tacticalPause && !UI_Combat.Active()) {
            if(wantsToTalk && itemToUse != "" && inUse) {
                if(!emote.isVisible) {
                    emote.displayTalking();
                }
            } else {
                if(!wantsToTalk) {
                    if(emote.isDisplaying && emote.isShowingTalk()) {
                        emote.removeDisplay();
                    }
                }
            }

            if(hunger <= 10f && sleep <= 10f && bored <= 10f) {
                if(frowny == false) {
                    StatusCondition sc = new StatusCondition();
                    sc.name = "frowny";
                    sc.cooldown = 100000000000f;
                    sc.iconString = "sadicon";
                    AddCondition(sc);
                    if(this.inUse) {
                        Stations sta = ShipManager.getShipByIndex(currentShip).GetStationById(itemToUse);
                        if(sta != null) {
                            CrewmenManager.SetUserModifier(sta, this, this.okToPassBonus());
                        }

                    }

                    frowny = true;
                    // Builds "First Last is very unhappy." when a last name is present and "First
                    // is very unhappy." when lastName is empty.
                    string fstr = "";

                    fstr += firstName;
                    if(lastName != "" && lastName != " ") {
                        fstr = fstr + " " + lastName + " ";
                    } else if(lastName != " ") {
                        fstr += " ";
                    }
                    fstr += "is very unhappy.";

                    TextAlertManager.newSingleStringAlert(fstr);
                    UI_MinorUpdates.NewUpdate(fstr);
                }

                // At 0.06 per modspeed-second the first frown after the starting 45 comes after
                // 750 modspeed-seconds of misery, later ones after about 483 (29 / 0.06).
                frownCooldown -= 0.06f * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
            } else {
                if(frowny == true) {
                    frowny = false;
                }
            }

            // Needs can dip slightly below zero, because the drain runs while the value is
            // positive and is not clamped.
            float temp = 0.005f;

            if(hunger > 0) {
                hunger -= temp * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
            }
            if(sleep > 0) {
                sleep -= temp * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
            }
            if(bored > 0) {
                bored -= temp * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
            }

            if(frownCooldown <= 0f && emote.canDisplay == true) {
                frownCooldown = 29;
                emote.displayFrown();
            }
            // Low-need emotes are suppressed while frowny; each one is offered in turn and shown
            // only while emote.canDisplay allows.
            if(!frowny) {
                if(hunger <= 15f) {
                    if(emote.canDisplay == true) {
                        emote.displayHunger();
                    }
                }
                if(sleep <= 15f) {
                    if(emote.canDisplay == true) {
                        emote.displaySleepy();
                    }
                }
                if(bored <= 15f) {
                    if(emote.canDisplay == true) {
                        emote.displayBored();
                    }
                }
            }

            // With hungerOrig 60 the hungry condition appears below 30, but feed removes it only
            // above 20, so feeding to 25 clears the flag and the next frame re-adds it.
            if(hunger < (hungerOrig / 2f) && hungry == false) {
                hungry = true;
                StatusCondition sc = new StatusCondition();
                sc.name = "hungry";
                sc.cooldown = 100000000000f;
                sc.iconString = "hungryicon";
                AddCondition(sc);
            }

            if(sleep < (sleepOrig / 2f) && sleepy == false) {
                sleepy = true;
                StatusCondition sc = new StatusCondition();
                sc.name = "sleepy";
                sc.cooldown = 100000000000f;
                sc.iconString = "sleepicon";
                AddCondition(sc);
            }

            if(bored < (boredOrig / 2f) && boredy == false) {
                boredy = true;
                StatusCondition sc = new StatusCondition();
                sc.name = "bored";
                sc.cooldown = 100000000000f;
                sc.iconString = "boredicon";
                AddCondition(sc);
            }
        }
    }

    /// <summary>
    /// Ship-only idle wandering. When the miscFloat timer reaches zero the crewman drops what it
    /// was using, clears path and markers, and heads to a random spot on its ship. The timer then
    /// restarts at timer plus a random 5 to timer: 35 to 60 normally, or 25 to 40 for personality
    /// 3.
    /// </summary>
    public void handleWandering() {
        if(CrewmenManager.onPlanet) {
            return;
        }

        if(miscFloat <= 0f) {
            int timer = 30;
            if(personalityType == 3) {
                timer = 20;
            }
            inUse = false;
            UnityEngine.Vector2 newpath = ShipManager.getShipByIndex(this.getCurrentShipIndex()).getRandomSpotOnShip();
            stopAll();
            clearUsing();
            clearPath();
            clearTempSprites();
            addPathPoint(newpath);
            needsPath = true;

            miscFloat = timer + UnityEngine.Random.Range(5f, timer);
        } else {
            // Together the two subtractions drain the timer by 0.16 per modspeed-second, so a
            // reset of 40 lasts 250 modspeed-seconds.
            miscFloat -= 0.05f * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
            miscFloat -= 0.110f * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
        }
        // The crewman with id "internetjanitor" is marked in use whenever it stands still and
        // released whenever it moves.
        if(this.id == "internetjanitor") {
            if(isMoving == false) {
                if(inUse == false) {
                    inUse = true;
                }
            } else if(isMoving == true) {
                inUse = false;
            }
        }
    }

    /// <summary>
    /// Adds amt up to hungerOrig, clamping any overshoot to the maximum. The hungry condition is
    /// removed once hunger exceeds 20, not when it passes half.
    /// </summary>
    public void feed(float amt) {
        if(hunger < hungerOrig) {
            hunger += amt;
        }
        if(hunger > hungerOrig) {
            hunger = hungerOrig;
        }

        if(hunger > 20f && hungry == true) {
            hungry = false;
            RemoveConditionByName("hungry");
        }
    }

    /// <summary>
    /// Same pattern as feed for sleep and the sleepy condition.
    /// </summary>
    public void sleeping(float amt) {
        if(sleep < sleepOrig) {
            sleep += amt;
        }
        if(sleep > sleepOrig) {
            sleep = sleepOrig;
        }

        if(sleep > 20f && this.sleepy == true) {
            this.sleepy = false;
            RemoveConditionByName("sleepy");
        }
    }

    /// <summary>
    /// Same pattern as feed for boredom and the bored condition; update() calls this with 10 per
    /// frame while a happy-making gun is out.
    /// </summary>
    public void entertain(float amt) {
        if(bored < boredOrig) {
            bored += amt;
        }
        if(bored > boredOrig) {
            bored = boredOrig;
        }

        if(bored > 20 && boredy == true) {
            boredy = false;
            RemoveConditionByName("bored");
        }
    }

    /// <summary>
    /// Counts as full within half a point of the maximum, so a refill ending at 59.5 of 60 already
    /// counts.
    /// </summary>
    public bool hungerFull() {
        bool ok = false;
        if(hunger + .5 >= hungerOrig) {
            ok = true;
        }
        return ok;
    }

    public bool allRested() {
        bool ok = false;
        if(sleep + .5 >= sleepOrig) {
            ok = true;
        }
        return ok;
    }

    public bool notBored() {
        bool ok = false;
        if(bored + .5 >= boredOrig) {
            ok = true;
        }
        return ok;
    }

    public bool isHungry() {
        return this.hungry;
    }

    public bool isSleepy() {
        return this.sleepy;
    }

    public bool isBored() {
        return this.boredy;
    }

    public bool isDead() {
        return dead;
    }

    /// <summary>
    /// Integer Random.Range(0, 4) yields 0 to 3. Personality 1 talks and angers more easily, 2
    /// seeks stations more often, 3 wanders sooner, and 0 has no special behaviour.
    /// </summary>
    public void rollForPersonalityType() {
        personalityType = UnityEngine.Random.Range(0, 4);
        if(personalityType > 3) {
            personalityType = 0; //Average Joe, nothin special.
        }
    }

    /// <summary>
    /// Two rolls: the first passes 1 value in 2000 (10 for personality 1), the second 5 in 100 (91
    /// to 95), so the chance per call is 0.0025 percent, or 0.025 percent for personality 1. Only
    /// sets the flag; on a planet update() clears it in the same frame.
    /// </summary>
    public void rollForAnger() {
        int whatOccured = UnityEngine.Random.Range(0, 2000);
        int max = 810;
        if(personalityType == 1) {
            max = 819;
        }
        if(whatOccured >= 809 && whatOccured < max) {
            whatOccured = UnityEngine.Random.Range(0, 100);
            if(whatOccured > 90 && whatOccured <= 95) {
                angry = true;
            }
        }
    }

    /// <summary>
    /// Planet info lines: race, rank, health as floored current over floored maximum with any
    /// positive extraHP shown as a separate "+", then the five skills.
    /// </summary>
    public System.Collections.Generic.List<string> PlanetDetails() {
        System.Collections.Generic.List<string> strings = new System.Collections.Generic.List<string>();

        string shipName = "Race: " + race;
        string id = "Rank: " + rankString;
        string health = "Health: " + (int)UnityEngine.Mathf.Floor(getHealth()) + "/" + (int)UnityEngine.Mathf.Floor(GetHpOriginal());
        if(this.extraHP > 0) {
            health += " +" + extraHP;
        }
        string na_str = "Navigation: " + navigationLevel;
        string eng = "Engineering: " + engineeringLevel;
        string sca = "Scanning: " + scanLevel;
        string tac = "Tactical: " + tacticalLevel;
        string rep = "Repair: " + repairLevel;
        strings.Add(shipName);
        strings.Add(id);
        strings.Add(health);
        strings.Add(na_str);
        strings.Add(eng);
        strings.Add(sca);
        strings.Add(tac);
        strings.Add(rep);

        return strings;
    }
    /// <summary>
    /// Ship detail lines: full name, health with extraHP folded into the maximum (hpOriginal +
    /// extraHP, unlike PlanetDetails), then the five skills.
    /// </summary>
    public System.Collections.Generic.List<string> details() {
        System.Collections.Generic.List<string> strings = new System.Collections.Generic.List<string>();

        string shipName = "" + firstName + " " + lastName;
        string id = "Health: " + (int)UnityEngine.Mathf.Floor(health) + "/" + (int)UnityEngine.Mathf.Floor(hpOriginal + extraHP);
        string na_str = "Navigation: " + navigationLevel;
        string eng = "Engineering: " + engineeringLevel;
        string sca = "Scanning: " + scanLevel;
        string tac = "Tactical: " + tacticalLevel;
        string rep = "Repair: " + repairLevel;
        strings.Add(shipName);
        strings.Add(id);
        strings.Add(na_str);
        strings.Add(eng);
        strings.Add(sca);
        strings.Add(tac);
        strings.Add(rep);

        return strings;
    }

    /// <summary>
    /// Releases whatever the crewman was using and resets the usage flags. On a planet a resource
    /// node with the same id is released only if it still records this crewman as its user, so a
    /// node claimed since by someone else keeps its user. Stations are not released here;
    /// setCurrentShip does that separately.
    /// </summary>
    public void clearUsing() {

        if(CrewmenManager.onPlanet && container == PlanetManager.getLevel().area.map) {
            ResourceNode node = PlanetManager.getResourceByID(itemToUse);
            if(node != null && node.user == id) {
                node.clearUser();
            }
        }

        this.RemoveGray();
        target = null;
        crazyMode = false;
        isFighting = false;
        inUse = false;
        isReparing = false;
        itemToUse = "";
        isUsingStation = false;
        standIdle = false;
        wantsToTalk = false;
        if(sortZ != 6) {
            sortZ = 6;
        }
    }

    /// <summary>
    /// Sets sort order (head at 1, hair and legs at 2, torso and leg and head armour at 3, chest
    /// armour at 4) and builds the emote, selector, health bar, action icon with its three atlas
    /// elements, and the crew icon. update, animate and updateNeeds use these, so this must run
    /// before the first update.
    /// </summary>
    public void setGraphics() {
        if(!this.isSingleSprite) {
            head.MoveToBack();
            head.sortZ = 1;
        }

        shouldSortByZ = true;
        if(hairOrAccessory != null) {
            hairOrAccessory.sortZ = 2;
        }
        if(!this.isSingleSprite) {
            torso.sortZ = 3;
            legs.sortZ = 2;
        }

        setSprite("human_mtorso_pink_run1");
        setIsVisible(false);
        if(headpeice != null) {
            headpeice.sortZ = 3;
        }
        if(leggings != null) {
            leggings.sortZ = 3;
        }
        if(chestpeice != null) {
            chestpeice.sortZ = 4;
        }


        //Setup Emoticon
        this.emote = new Emoticon();
        this.AddChild(emote);
        this.emote.x = this.width / 2f + this.emote.emoteBubble.width / 2f - 5f;
        this.emote.y = this.height / 2f + 2f;

        this.addSelector();
        selectSprite.sortZ = 5f;
        selectSprite.MoveToFront();
        addHealthBar();

        actionIcon = new FSprite("harvesting");
        actionIcon.y = (this.height / 2f) + (actionIcon.height / 2f) + 1;
        this.AddChild(actionIcon);
        actionIcon.isVisible = false;

        harvestElement = Futile.atlasManager.GetElementWithName("harvesting");
        guardElement = Futile.atlasManager.GetElementWithName("guard");
        attackElement = Futile.atlasManager.GetElementWithName("attackingg");

        addIcon(false);
    }

    /// <summary>
    /// questIcon, captainIcon, crewIcon and showIcon each create the icon on demand before using
    /// it.
    /// </summary>
    public void questIcon() {
        if(icon == null) {
            addIcon(false);
        }
        icon.setAsQuest();
    }

    public void captainIcon() {
        if(icon == null) {
            addIcon(false);
        }
        icon.setAsCaptain();
    }

    public void crewIcon() {
        if(icon == null) {
            addIcon(false);
        }
        icon.setAsCrewmen(this, CrewmenManager.getCrewmansIndex(this));
    }

    public void showIcon() {
        if(icon == null) {
            addIcon(false);
        }
        icon.display();
    }

    public CrewIcon GetIcon() { return icon; }

    /// <summary>
    /// Replaces the crew icon. Player crew get it at the bottom-left of the sprite; NPCs get it at
    /// the top-left and have their health bar moved above the sprite. CalculateRank and SetRank
    /// later move the icon beside the health bar.
    /// </summary>
    public void addIcon(bool isNPC) {
        if(icon != null) {
            icon.RemoveAllChildren();
            icon.RemoveFromContainer();
            icon = null;
        }
        icon = new CrewIcon();
        if(isNPC == false) {
            icon.y = -(this.height / 2f) + (icon.height / 2f);
        } else {
            icon.y = (this.height / 2f) - (icon.height / 2f);
            if(this.healthbar != null) {
                this.healthbar.y = 17f + (healthbar.height / 2f);
            }
        }
        icon.x = -(this.width / 2f) + (icon.width / 2f);
        this.AddChild(icon);
        icon.sortZ = 1f;
    }

    /// <summary>
    /// Asks SpecialFX whether this crewman is talking; rollForTalking uses it to avoid starting a
    /// conversation mid-speech.
    /// </summary>
    public bool IsTalking() {
        return SpecialFX.IsObjectTalking(this);
    }

    /// <summary>
    /// Click area 20 wide and 50 tall around the position; stopBox is a 6 by 64 strip that
    /// checkIfPointPassed uses to decide when a waypoint is reached.
    /// </summary>
    public UnityEngine.Rect clickBox() {
        return new UnityEngine.Rect(x - 10f, y - 25f, 20f, 50f);
    }

    public UnityEngine.Rect stopBox() {
        return new UnityEngine.Rect(x - 3, y - 32f, 6f, 64f);
    }

    /// <summary>
    /// Clears current usage, then records the invader's id in itemToUse and heads for its position
    /// at call time.
    /// </summary>
    public void GoAndAttackAnInvader(Crewmen invader) {
        clearUsing();
        itemToUse = invader.id;
        setADestination(invader.GetPosition());
    }

    /// <summary>
    /// Unlike GoAndAttackAnInvader, this keeps earlier usage state and marks isUsingStation, which
    /// draws the path green.
    /// </summary>
    public void GoAndAttackAStation(Stations station) {
        itemToUse = station.id;
        isUsingStation = true;
        setADestination(station.GetPosition());
    }

    /// <summary>
    /// Stores the elevator id in elevatorID and leaves itemToUse as it was.
    /// </summary>
    public void GoAndUseAnElevator(ShipElevator e) {
        elevatorID = e.id;
        isUsingStation = true;
        setADestination(e.GetPosition());
    }

    public void clearTraits() {
        traits.clear();
    }

    /// <summary>
    /// Sends the crewman to a resource node, first resetting markers, usage, path and movement and
    /// clearing the node's previous user, then claiming the node with this crewman's id. A selected
    /// crewman also flashes the node and plays a select effect.
    /// </summary>
    public void goAndUseResourceNode(CRinteractable node) {
        clearTempSprites();
        clearUsing();
        node.clearUser();
        clearPath();
        stopAll();

        addPathPoint(node.GetPosition());
        needsPath = true;
        isUsingStation = true;
        itemToUse = node.id;
        node.user = this.id;

        if(this.isSelected) {
            SpecialFX.FlashObject(node, HexToColor(DBblue()), 1.5f);
            FXObject fx2 = new FXObject();
            fx2.CallSelectUse();
            node.AddChild(fx2);
            SpecialFX.runSpecialEffect(fx2);
        }
    }

    public void GoAndUseAStation(CRinteractable station) {
        clearUsing();
        itemToUse = station.id;
        station.user = this.id;

        isUsingStation = true;
        setADestination(station.GetPosition());
        if(this.isSelected) {
            SpecialFX.FlashObject(station, HexToColor(DBblue()), 1.5f);
            FXObject fx2 = new FXObject();
            fx2.CallSelectUse();
            station.AddChild(fx2);
            SpecialFX.runSpecialEffect(fx2);
        }

    }

    /// <summary>
    /// Race "dronecopter" ignores repair orders. Setting isBeingRepaired on the target makes
    /// usingAStationGetExp award repair experience instead of the station's own skill.
    /// </summary>
    public void goAndRepairStation(CRinteractable repairable) {
        if(race == "dronecopter") {
            return;
        }
        clearUsing();
        itemToUse = repairable.id;
        repairable.user = this.id;
        isUsingStation = true;
        repairable.isBeingRepaired = true;
        setADestination(repairable.GetPosition());

        if(this.isSelected) {
            SpecialFX.FlashObject(repairable, HexToColor(DBblue()), 1.5f);
            FXObject fx2 = new FXObject();
            fx2.CallSelectUse();
            repairable.AddChild(fx2);
            SpecialFX.runSpecialEffect(fx2);
        }
    }

    public System.Collections.Generic.List<Trait> getAllTraits() { return traits.getAllTraits(); }

    /// <summary>
    /// Replaces the whole path with one point and raises needsPath.
    /// </summary>
    public void setADestination(UnityEngine.Vector2 v) {
        path.Clear();

        path.Add(v);
        needsPath = true;
    }

    /// <summary>
    /// Replaces the point at index by inserting and then removing the shifted old value; index must
    /// be an existing position, since inserting at Count succeeds but the removal at Count + 1
    /// throws.
    /// </summary>
    public void replacePathInIndex(UnityEngine.Vector2 newPath, int index) {
        path.Insert(index, newPath);
        path.RemoveAt(index + 1);
    }

    /// <summary>
    /// Redraws the path line starting at desiredPosition; with one point or none, any old line is
    /// removed instead. Starting from a reference 8 px below the crewman, a waypoint is skipped
    /// when under 2 or over 64 px from the last drawn point, when the next point is over 64 px
    /// away, or when another waypoint lies within 6 px. E.g. from (0,0), a point at (1,0) is
    /// skipped and one at (40,0) is drawn and becomes the new reference. The end marker, 4 px
    /// below, appears only if the last point is drawn.
    /// </summary>
    public void UpdatePathSPrite() {
        if(path.Count <= 1) {
            if(pathsprite != null) {
                pathsprite.RemoveFromContainer();
                pathsprite.Clear();
                pathsprite = null;
            }

            return;
        }
        if(pathsprite == null) {
            pathsprite = new FDrawingSprite("misc_block_1x1");
            if(pathsprite != null) {
                pathsprite.SetLineThickness(1f);
            }

            pathsprite.SetLineColor(HexToColor(DBcyan()));
            if(isUsingStation) {
                pathsprite.SetLineColor(HexToColor(DBgreen()));
            } else if(isAttacking) {
                pathsprite.SetLineColor(HexToColor(DBred()));
            }

        }

        if(pathsprite != null) {
            pathsprite.Clear();
            pathsprite.SetLineThickness(1f);
        }

        pathsprite.SetLineColor(HexToColor(DBcyan()));
        if(isUsingStation) {
            pathsprite.SetLineColor(HexToColor(DBgreen()));
        } else if(isAttacking) {
            pathsprite.SetLineColor(HexToColor(DBred()));
        }

        pathsprite.MoveTo(this.desiredPosition.x, this.desiredPosition.y - 8f);

        UnityEngine.Vector2 compare = new UnityEngine.Vector2(x, y - 8f);

        if(path != null) {
            for(int j = 0; j < path.Count; j++) {
                if(!(UnityEngine.Vector2.Distance(compare, path[j]) < 2f) && !(UnityEngine.Vector2.Distance(compare, path[j]) > 64)) {
                    if(j < path.Count - 1 && (UnityEngine.Vector2.Distance(path[j + 1], path[j]) > 64)) {

                        continue;
                    }
                    bool ok = false;
                    foreach(UnityEngine.Vector2 v in path) {
                        if(v != path[j]) {
                            if(UnityEngine.Vector2.Distance(path[j], v) < 6f) {
                                ok = true;
                                break;
                            }
                        }
                    }
                    if(ok == false) {
                        pathsprite.LineTo(path[j].x, path[j].y);

                        compare = path[j];
                        if(j == path.Count - 1) {
                            CRobject mark = new CRobject();
                            mark.setSprite("endmarker");

                            mark.SetPosition(path[j].x, path[j].y - 4f);

                            addTempSprite(mark);

                            if(container != null) {
                                container.AddChild(mark);
                                mark.sortZ = 4.1f;
                            }
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Removes path[0] once reached: it must lie in stopBox or within 1 px horizontally, and within
    /// 16 px vertically. Vertical distance is forced to 100 after more than 11 frames against the
    /// ceiling, or when a wall separates the crewman from a point over 32 px away, so such points
    /// do not count. On a planet, a point over 64 px above the crewman on the planet map triggers
    /// missedPointClearPath.
    /// </summary>
    public void checkIfPointPassed() {
        if(path.Count > 0) {
            if(onCeiling == true && yspeed > 0) {
                hitCeilingCounter++;
            }

            float pathDist = UnityEngine.Vector2.Distance(GetPosition(), path[0]);
            float xDist = UnityEngine.Mathf.Abs(GetPosition().x - path[0].x);
            float yDist = UnityEngine.Mathf.Abs(GetPosition().y - path[0].y);

            if(hitCeilingCounter > 11) {
                yDist = 100;
            }

            if(yDist > 32f && CrewmenManager.HasWallBetweenPoints(GetPosition(), path[0])) {
                yDist = 100f;
            }

            if(yDist > 64f && path[0].y > y && CrewmenManager.onPlanet && PlanetManager.getLevel().area.map == container) {
                missedPointClearPath(pathDist);
                return;
            }



            // When the next point is lower than the crewman's bottom edge, positive yspeed is
            // zeroed.
            if(getPath().Count > 0 && path[0].y < (y - (height / 2f)) && yspeed > 0f) {
                this.yspeed = 0f;
            }

            // Both tests are needed: a point 10 px to the side and 2 px up misses stopBox (x ± 3)
            // and has xDist 10 > 1, so it stays in the path.
            if((stopBox().Contains(path[0])) || (xDist <= 1f)) {
                if(yDist <= 16f) {

                    hitCeilingCounter = 0;
                    path.RemoveAt(0);

                    if(tempSprites != null && tempSprites.Count > 0) {
                        tempSprites[0].RemoveAllChildren();
                        tempSprites[0].RemoveFromContainer();
                        tempSprites.RemoveAt(0);
                    }

                    UpdatePathSPrite();

                    // With the last point gone the crewman stops, markers are cleared and the path
                    // line is flushed.
                    if(path.Count <= 0) {
                        stopAll();
                        clearTempSprites();
                        if(pathsprite != null) {
                            pathsprite.Flush();
                            pathsprite.Clear();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Recovers from a waypoint that could not be reached. Over 32 px away there is a 4-in-100
    /// stuck line. Path, markers, AI modes and usage are wiped, while the old itemToUse, harvest
    /// and attack state are saved and restored. The new path is the old end point while
    /// pathAttempts is above zero, or only the current position once it is used up; a target of
    /// "ship" routes to the ship's bounding-box centre. The cached AStar path is released. path
    /// must be non-empty on entry, since its last element is read.
    /// </summary>
    public void missedPointClearPath(float dist) {
        if(responsesStuck.Count > 0 && dist > 32f && UnityEngine.Random.Range(0, 100) > 95) {
            int rand = UnityEngine.Random.Range(0, responsesStuck.Count);
            newMessage(responsesStuck[rand]);
        }

        UnityEngine.Vector2 endPath = path[path.Count - 1];

        if(pathsprite != null) {
            pathsprite.RemoveFromContainer();
            pathsprite = null;
        }

        string utu = itemToUse;
        bool harvest = goAndHarvest;
        bool guard_y = isAttacking;
        clearTempSprites();
        clearPath();
        stopAll();
        clearAI();

        clearUsing();

        // clearUsing emptied itemToUse, so it is put back when the crewman was or had been
        // harvesting, or was attacking.
        if(!goAndHarvest && previousWasHarvest) {
            goAndHarvest = true;
            itemToUse = utu;
        }

        if(harvest) {
            goAndHarvest = true;
            itemToUse = utu;
        }

        hitCeilingCounter = 0;

        if(yspeed > 0f) {
            yspeed = 0f;
            isJumping = false;
        }

        if(harvest) {
            previousWasHarvest = true;
            goAndHarvest = true;
        }
        if(guard_y) {
            isAttacking = true;
            itemToUse = utu;
        }

        if(CrewmenManager.getCrewmanById(id) != null) {
            if(offScreenEmote != null) {
                offScreenEmote.showConfused();
            }
        }

        clearPath();
        stopAll();
        moveForward = false;
        moveBackward = false;
        this.xspeed = 0f;
        addPathPoint(this.GetPosition());
        needsPath = true;

        //Crewmen jiggle
        if(pathAttempts <= 0) {
            // Once attempts are used up, one of three lines is said, with chances 35, 35 and 30 in
            // 100.
            int rando = UnityEngine.Random.Range(0, 100);
            if(rando < 35) {
                newMessage("Whoops");
            } else if(rando >= 35 & rando < 70) {
                newMessage("Didn't quite make it");
            } else if(rando >= 70) {
                newMessage("I need a new path");
            }

            if(previousWasHarvest) {
                goAndHarvest = true;
                itemToUse = utu;
            }

        } else {
            clearPath();
            addPathPoint(endPath);
            needsPath = true;

        }
        if(utu == "ship") {
            clearPath();
            itemToUse = utu;
            addPathPoint(ShipManager.getShipByIndex(getCurrentShipIndex()).ADJboundingBox().center);
            needsPath = true;
        }



        if(lastPath != null) {
            AStar.RemovePath(lastPath);
            lastPath = null;

        }
    }
    /// <summary>
    /// Same wipe as missedPointClearPath without restoring anything or adding a new path: harvest
    /// mode survives only in previousWasHarvest and the crewman is left standing.
    /// </summary>
    public void TotalClearPath() {
        if(pathsprite != null) {
            pathsprite.RemoveFromContainer();
            pathsprite = null;
        }

        bool harvest = goAndHarvest;

        clearTempSprites();
        clearPath();
        stopAll();
        clearAI();
        clearUsing();

        hitCeilingCounter = 0;

        if(yspeed > 0f) {
            yspeed = 0f;
            isJumping = false;
        }

        if(harvest) {
            previousWasHarvest = true;
        }

        if(CrewmenManager.getCrewmanById(id) != null) {
            if(offScreenEmote != null) {
                offScreenEmote.showConfused();
            }
        }

        clearPath();
        stopAll();
        moveForward = false;
        moveBackward = false;
        this.xspeed = 0f;
    }


    /// <summary>
    /// Returns the trait's temporary experience bonus and zeroes it, so each value is spent by one
    /// call.
    /// </summary>
    public float takeTempEXPmod() {
        if(traits.tempEXPmod > 0f) {
            float ret = traits.tempEXPmod;
            traits.tempEXPmod = 0f;
            return ret;
        }
        return 0;
    }

    public System.Collections.Generic.List<UnityEngine.Vector2> getPath() {
        return path;
    }

    /// <summary>
    /// Sets moveForward and faces right when the target is more than 3 px to the right. xspeed is
    /// written only when no wall was met; a halfSpeed condition makes slow minus half runSpeed, so
    /// with runSpeed 2 and no trait modifier the result is -2 + 1 = -1.
    /// </summary>
    public void goRight(UnityEngine.Vector2 v) {
        if(!PauseManager.tacticalPause) {
            float slow = 0f;
            if(conditions.Count > 0) {
                foreach(StatusCondition c in conditions) {
                    if(c.halfSpeed) {
                        slow = -runSpeed / 2f;
                    }
                }
            }
            moveForward = true;
            moveBackward = false;
            if(!AIencounteredwall) {
                xspeed = -runSpeed - traits.getMovementModifiers() - slow;
            }
            if(v.x > x + 3f) {
                faceRight();
            }
        }
    }

    public bool IsFacingRight() {
        if(SX == 1) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Mirror of goRight with moveBackward; under halfSpeed with runSpeed 2 the result is 2 - 1 =
    /// 1.
    /// </summary>
    public void goLeft(UnityEngine.Vector2 v) {
        if(!PauseManager.tacticalPause) {
            float slow = 0f;
            if(conditions.Count > 0) {
                foreach(StatusCondition c in conditions) {
                    if(c.halfSpeed) {
                        slow = -runSpeed / 2f;
                    }
                }
            }
            moveBackward = true;
            moveForward = false;
            if(!AIencounteredwall) {
                xspeed = runSpeed + traits.getMovementModifiers() + slow;
            }
            if(v.x < x - 3f) {
                faceLeft();
            }
        }
    }

    /// <summary>
    /// Halts horizontal motion, drops ladder state and empties the path; a caller that wants a
    /// destination must add it afterwards, as missedPointClearPath does.
    /// </summary>
    public void stopAll() {
        moveForward = false;
        moveBackward = false;
        xspeed = 0f;
        isMoving = false;
        onLadder = false;
        ladderDown = false;
        path.Clear();
    }

    /// <summary>
    /// Per-frame horizontal movement from the direction flags. slow is half runSpeed under a
    /// halfSpeed condition plus conditionSpeed, taken off the speed either way: with runSpeed 2, no
    /// trait modifier and halfSpeed, backward gives -2 + 1 = -1 and forward 2 - 1 = 1. Moving off a
    /// station releases it: backward calls clearUsing, forward only resets inUse and itemToUse, and
    /// both call clearUsing when repairing. If both flags are set, the forward speed is written
    /// last and wins.
    /// </summary>
    public void move() {
        float slow = 0f;
        if(conditions.Count > 0) {
            foreach(StatusCondition c in conditions) {
                if(c.halfSpeed) {
                    slow = runSpeed / 2f;
                }
            }
        }
        slow += conditionSpeed;

        if(moveBackward) {
            xspeed = -(runSpeed + traits.getMovementModifiers()) + slow;
            if(inUse && isUsingStation) {
                clearUsing();
                inUse = false;
                itemToUse = "";
            }
            if(inUse && isReparing) {
                clearUsing();
            }
            isMoving = true;
        }
        if(moveForward) {
            xspeed = runSpeed + traits.getMovementModifiers() - slow;
            if(inUse && isUsingStation) {
                inUse = false;
                itemToUse = "";
            }
            if(inUse && isReparing) {
                clearUsing();
            }
            isMoving = true;
        }
        moveByXSpeed();
    }

    /// <summary>
    /// True when within 8.1 px of the next waypoint.
    /// </summary>
    public bool checckIfAtEndLocation() {
        if(path.Count > 0 && UnityEngine.Vector2.Distance(GetPosition(), path[0]) <= 8.1) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sum of the original armour values of the head, chest and leg pieces; getCurrentArmor sums
    /// their current values in the same way.
    /// </summary>
    public int getMaxArmor() {
        int total = 0;
        if(headpeice != null) {
            total += headpeice.armorValueOrig;
        }
        if(chestpeice != null) {
            total += chestpeice.armorValueOrig;
        }
        if(leggings != null) {
            total += leggings.armorValueOrig;
        }
        return total;
    }

    public int getCurrentArmor() {
        int total = 0;
        if(headpeice != null) {
            total += headpeice.armorValue;
        }
        if(chestpeice != null) {
            total += chestpeice.armorValue;
        }
        if(leggings != null) {
            total += leggings.armorValue;
        }
        return total;
    }

    /// <summary>
    /// Removes the path line from display and clears it, and detaches every end marker; pathsprite
    /// itself stays referenced.
    /// </summary>
    public void clearTempSprites() {
        if(pathsprite != null) {
            pathsprite.RemoveFromContainer();
            pathsprite.Clear();
        }
        if(tempSprites != null) {
            foreach(CRobject co in tempSprites) {
                co.RemoveAllChildren();
                co.RemoveFromContainer();
            }
            tempSprites.Clear();
        }
    }

    public void clearAI() {
        goAndHarvest = false;
        guard = false;
    }

    /// <summary>
    /// Detaches the gun from the display only when it is parented to this crewman, then drops the
    /// reference; gun must be non-null.
    /// </summary>
    public void removeGun() {
        if(gun.container == this) {
            gun.RemoveFromContainer();
        }
        gun = null;
    }

    /// <summary>
    /// Processes the planet command buttons. Only the first selected crewman updates them, and only
    /// once the tutorial is complete or past level 3. A used button is consumed and the click
    /// marked as handled; the order then resets usage, AI mode, path and markers before setting the
    /// new mode. Guard needs a gun, gather and reload both set harvest mode, and CrewmenManager is
    /// told which option was used.
    /// </summary>
    public void handleSelectedOPtions() {
        foreach(SELoption sel in options.getAllOptions()) {
            if(isSelected) {
                if(TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 3) {
                    if(CrewmenManager.getSelectedCrewmen() != null && CrewmenManager.getSelectedCrewmen().Count > 0 && CrewmenManager.getSelectedCrewmen()[0] == this) {
                        sel.Update();
                    }
                }
            }

            if(sel.use) {
                sel.use = false;
                MouseManager.registerLeftUsed();
                CrewmenManager.avoidDeclick = true;

                if(sel.isGuard && gun != null) {
                    clearUsing();
                    clearAI();
                    guard = true;
                    stopAll();
                    clearPath();
                    clearTempSprites();
                    previousWasHarvest = false;
                    previousWasGuard = true;
                    TextFX fx = new TextFX("guard", UnityEngine.Vector2.zero, UnityEngine.Color.black);
                    this.AddChild(fx);
                    SpecialFX.runTextEffect(fx);
                    CrewmenManager.handlecrewmenUsedSelectedOption(sel);
                } else if(sel.isGather) {
                    if(!TutorialManager.TutorialComplete() && TutorialManager.GetArrowCount() > 0 && TutorialManager.GetArrows()[0].container == sel) {
                        TutorialManager.ClearArrows();
                    }
                    clearUsing();
                    clearAI();
                    goAndHarvest = true;
                    previousWasHarvest = true;
                    stopAll();
                    clearPath();
                    clearTempSprites();
                    TextFX fx = new TextFX("harvest", UnityEngine.Vector2.zero, UnityEngine.Color.black);
                    this.AddChild(fx);
                    SpecialFX.runTextEffect(fx);
                    CrewmenManager.handlecrewmenUsedSelectedOption(sel);
                } else if(sel.isReload) {
                    if(!TutorialManager.TutorialComplete() && TutorialManager.GetArrowCount() > 0 && TutorialManager.GetArrows()[0].container == sel) {
                        TutorialManager.ClearArrows();
                    }
                    clearUsing();
                    clearAI();
                    goAndHarvest = true;
                    previousWasHarvest = true;
                    stopAll();
                    clearPath();
                    clearTempSprites();
                    TextFX fx = new TextFX("Reload", UnityEngine.Vector2.zero, UnityEngine.Color.black);
                    this.AddChild(fx);
                    SpecialFX.runTextEffect(fx);
                    CrewmenManager.handlecrewmenUsedSelectedOption(sel);
                } else if(sel.isReturn) {
                    clearUsing();
                    clearAI();
                    clearPath();
                    clearTempSprites();
                    previousWasGuard = false;
                    previousWasHarvest = false;
                    stopAll();
                    TextFX fx = new TextFX("Return", UnityEngine.Vector2.zero, UnityEngine.Color.black);
                    this.AddChild(fx);
                    SpecialFX.runTextEffect(fx);
                    CrewmenManager.handlecrewmenUsedSelectedOption(sel);
                }
            }
        }
    }

    public float GetCurrentHungerLevel() { return hunger; }
    public float GetCurrentSleepLevel() { return sleep; }
    public float GetCurrentBoredLevel() { return bored; }
    public void SetHunger(float h) { hunger = h; }
    public void SetSleep(float s) { sleep = s; }
    public void SetBored(float b) { bored = b; }
    public float GetMaxHunger() { return hungerOrig; }
    public float GetMaxSleep() { return sleepOrig; }
    public float GetMaxBored() { return boredOrig; }

    /// <summary>
    /// Per-frame driver. Outside tactical pause it updates health bar and meter, target marker,
    /// level-ups, rank, random chatter, sickness, conditions, shield, command menu, marker
    /// visibility, trait effects, needs, gravity, movement, hit recovery, pet and krill. animate()
    /// runs whenever health is positive, even under pause; a crewman with no health has its command
    /// options cleared instead.
    /// </summary>
    public void update() {

        UpdatePlate();

        if(!PauseManager.tacticalPause) {
            animated = false;
            // Selected crewmen show a fully opaque health bar; others fade by 1 per second toward
            // 0.5.
            if(isSelected) {
                healthbar.alpha = 1f;
            } else {
                if(healthbar.alpha > 0.5f) {
                    healthbar.alpha -= UnityEngine.Time.deltaTime;
                } else {
                    healthbar.alpha = 0.5f;
                }
            }
            healthMeter.Update(getHealth(), GetHpOriginal());

            if(health == -999) {
                if(targetSprite != null) {
                    if(itemToUse == "" || targetSprite.container == null) {
                        targetSprite.RemoveAllChildren();
                        targetSprite.RemoveFromContainer();
                        targetSprite = null;
                    }
                }

                // A hostile marker follows target; with no target, a crewman on a planet who is
                // not yet in use and is or was harvesting gets a friendly marker on its resource
                // node.
                if(target != null && targetSprite == null) {
                    SetTarget(target, true);
                } else if(target != null && targetSprite != null && target.id != itemToUse) {
                    SetTarget(target, true);
                } else if(target == null && itemToUse != "") {
                    if(CrewmenManager.onPlanet) {
                        if(!inUse) {
                            if(goAndHarvest || previousWasHarvest) {


                                ResourceNode node = PlanetManager.getResourceByID(itemToUse);
                                if(node != null) {
                                    SetTarget(node, false);
                                }
                            }
                        }
                    }
                }
                // The path line is shown only while the crewman is selected.
                if(pathsprite != null) {
                    if(isSelected == false && pathsprite.isVisible == true) {
                        pathsprite.isVisible = false;
                    } else if(isSelected == true && pathsprite.isVisible == false) {
                        pathsprite.isVisible = true;
                    }
                }
            }

            checkEXPUP();

            if(!this.psychic) {
                if(upgrades.IsPsychic()) {
                    this.psychic = true;
                }
            }

            HandleInvisible();



            // Single-sprite alpha drifts randomly by up to 0.1 per frame and is floored at 0.5.
            if(this.blinks == true) {
                if(isSingleSprite) {
                    singleSprite.alpha += UnityEngine.Random.Range(-0.1f, 0.1f);
                    if(singleSprite.alpha < .5f) {
                        singleSprite.alpha = .5f;
                    }
                }
            }

            // previousRank starting at 999 makes this run on the first frame.
            if(this.rank != previousRank) {
                CalculateRank();
                previousRank = rank;
                SetRank();
            }
            //Crewmen Talk
            if(dontTalk == false) {
                if(responsesRandom != null && responsesRandom.Count > 0) {
                    //NO comments when fighting ships!
                    if(!UI_Combat.Active() && !isAttacking) {
                        if(TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 8) {


                            // At a mean drain of about 0.05 the counter lasts roughly 600
                            // modspeed-seconds, and then only 1 roll in 100 actually speaks.
                            if(commentaryCounter <= 0) {
                                commentaryCounter = 30f;
                                int rando = UnityEngine.Random.Range(0, 100);
                                if(rando == 50) {
                                    rando = UnityEngine.Random.Range(0, responsesRandom.Count);
                                    newMessage(responsesRandom[rando]);
                                }
                            } else {
                                commentaryCounter -= UnityEngine.Random.Range(0.001f, 0.1f) * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
                            }
                        }
                    }
                }
            }

            if(this.sickCounter > 0f) {
                handleSickness();
            }

            if(conditions.Count > 0) {
                updateConditions();
            }

            // Anger never lasts on a planet: the tint returns to white and the flag is cleared
            // each frame.
            if(CrewmenManager.onPlanet && angry == true) {
                if(!isSingleSprite) {
                    head.setColor(UnityEngine.Color.white);
                } else {
                    this.setColor(UnityEngine.Color.white);
                }
                angry = false;
            }

            if(shield != null) {
                shield.Update(this);
            }



            // The command menu is shown while selected and hidden otherwise.
            if(isSelected) {
                handleSelectedOPtions();
                if(options.active() == false) {
                    options.displayOption(this);
                }

            } else if(options != null) {
                if(options.active() == true) {
                    options.hide();
                }
            }

            // End markers also show only while selected; the first marker's visibility stands for
            // all of them.
            if(isSelected && tempSprites.Count > 0) {
                if(tempSprites[0].isVisible == false) {
                    foreach(CRobject co in tempSprites) {
                        co.isVisible = true;
                    }
                }
            } else if(!isSelected && tempSprites.Count > 0) {
                if(tempSprites[0].isVisible == true) {
                    foreach(CRobject co in tempSprites) {
                        co.isVisible = false;
                    }
                }
            }

            //TRAITS
            traits.update();

            // A pending HP change from traits is applied once, queued as a popup (lime for gains,
            // red for losses) and zeroed.
            if(traits.liveHPAdjustment != 0) {
                this.setHealth(this.getHealth() + traits.liveHPAdjustment);
                UnityEngine.Color c = HexToColor(DBred());
                if(traits.liveHPAdjustment > 0) {
                    c = HexToColor(DBlime());
                }
                PopMod pops = new PopMod();
                pops.amount = traits.liveHPAdjustment;
                pops.descriptor = "hp";
                pops.color = c;
                hpadjusts.Add(pops);
                traits.liveHPAdjustment = 0;
            }

            // This crewman's crew experience modifier goes to every crewman in the same container,
            // itself included; takeTempEXPmod spends it when experience is earned.
            if(traits.getCrewXMPmod() != 0f) {
                foreach(Crewmen crew in CrewmenManager.getAllCrewmen()) {
                    if(crew.container == container) {
                        crew.SETtempEXP(traits.getCrewXMPmod());
                    }
                }
            }

            // Trait modifiers are copied into the fields used elsewhere only when they change.
            if(traits.rangeMod != rangeMod) {
                rangeMod = traits.rangeMod;
            }

            if(traits.cooldownModifier != cooldownMod) {
                cooldownMod = traits.cooldownModifier;
            }
            if(traits.lootingModifier != lootSpeed) {
                lootSpeed = traits.lootingModifier;
            }
            if(this.gunAccuracyMod != traits.getGunAccuracyModifier()) {
                this.gunAccuracyMod = traits.getGunAccuracyModifier();
            }
            // A gun that makes its holder happy entertains an idle crewman more than 15 below max
            // boredom by 10 per frame, with the gun out. With max 80: at 60, 60 + 15 < 80 so
            // boredom rises to 70; at 70, 85 is not below 80 and the gun is hidden again.
            if(gun != null && this.gun.makesHappy == true) {
                if(bored + 15 < boredOrig) {
                    if(!inUse && itemToUse == "" && path.Count <= 0 && guard == false && goAndHarvest == false) {
                        isAttacking = true;
                        gun.isVisible = true;
                        entertain(10f);
                    } else {
                        if(gun.isVisible) {
                            gun.isVisible = false;
                            isAttacking = false;
                        }
                    }
                } else if(gun.isVisible == true) {
                    gun.isVisible = false;
                    isAttacking = false;
                }
            }
            // Without attack or guard mode the gun is hidden.
            if(!isAttacking && !guard && gun != null) {
                if(gun.isVisible == true) {
                    gun.isVisible = false;
                }
            }


            if(healthbar != null) {
                if(healthbar.alpha > 0f) {
                    healthbar.alpha -= 0.01f * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
                }
            }
            if(emote != null) {
                emote.updater();
            }

            if(!pauseNeeds) {
                updateNeeds();
            }



            this.Gravity();

            // The halo counts only while selected and on the ground.
            if(this.getHealth() > 0f) {
                if(isSelected && this.onGround == true) {
                    halo.CountOnMe();
                }

                halo.Update();
                move();
                // Hit recovery: gotHitCounter counts down while the crewman cannot be hit. When it
                // runs out playerOk is called, the blue or green trait tint is reapplied if
                // okToHit became true, and outside combat there is a 4-in-100 chance of a hurt
                // line.
                if(this.gotHitCounter > 0f && this.okToHit == false) {
                    gotHitCounter -= SettingsManager.modspeed * UnityEngine.Time.deltaTime;
                }
                if(this.gotHitCounter <= 0f && this.okToHit == false) {
                    bool wasHittable = this.okToHit;
                    playerOk();
                    if(traits.BlueMyself() && okToHit == true && wasHittable == false) {
                        BlueMyself();
                    } else if(traits.IsRadioactive() && okToHit == true && wasHittable == false) {
                        GreenMyself();
                    }

                    int rand = UnityEngine.Random.Range(0, 100);
                    if(rand > 95 && !UI_Combat.Active()) {
                        if(reponsesHurt.Count > 0) {
                            rand = UnityEngine.Random.Range(0, reponsesHurt.Count);
                            newMessage(reponsesHurt[rand]);
                        }
                    }
                }
            }

            UpdatePet();
            UpdateKrill();
        }



        if(this.getHealth() > 0f) {
            this.animate();

        } else {
            if(options.getAllOptions() != null && options.getAllOptions().Count > 0) {
                options.clearOptions();
            }
        }
    }

    public bool HasShield() { return upgrades.HasShield(); }

    /// <summary>
    /// Adds navigation experience past the next threshold: 10 at level 0, or 10 times the level,
    /// which exceeds level plus one for any level of 1 or more. The level itself changes at the
    /// next checkEXPUP, which grants one level and zeroes the experience.
    /// </summary>
    public void forceLevelUP() {
        navEXP += navigationLevel * 10;
        if(navigationLevel == 0) {
            navEXP += 10;
        }
    }

    public float TacticalBonus() {
        return traits.TacticalModifier();
    }

    public bool RunsGuns() {
        return traits.RunsGUns();
    }

    public void sad() {
        emote.display();
        emote.displayFrown();
    }

    public void happy() {
        emote.display();
        emote.displayHappy();
    }

    public float FireRepMod() { return traits.FireRepMod; }

    /// <summary>
    /// Six-frame climb cycle: frameCount gathers modspeed-scaled time, and each time it reaches 6
    /// the frame index advances and wraps from 5 to 0. Head, hair and helmet hold the turned
    /// standing pose.
    /// </summary>
    protected void climbAnim() {
        this.currentAnimation = 6;
        if(this.frameCount >= 6f) {
            frameIndex++;
            if(frameIndex >= 6f) {
                frameIndex = 0;
            }
            if(!isSingleSprite) {
                legs.climbanim(frameIndex);
                torso.climbanim(frameIndex);
                head.standingturned();
            } else {
                singleSprite.climbanim(frameIndex);
            }
            if(hairOrAccessory != null) {
                hairOrAccessory.standingturned();
            }
            if(headpeice != null) {
                headpeice.standingturned();
            }
            if(leggings != null) {
                leggings.climbanim(frameIndex);
            }
            if(chestpeice != null) {
                chestpeice.climbanim(frameIndex);
            }

            this.frameCount = 0f;
        }
        frameCount += SettingsManager.modspeed * UnityEngine.Time.deltaTime;
    }

    public void SETtempEXP(float exp) {
        if(this.traits.tempEXPmod != exp) {
            this.traits.tempEXPmod = exp;
        }
    }

    /// <summary>
    /// Drains the sickness timer and deals 1 damage, without armour or knockback, each time the hit
    /// counter runs out. Body parts are tinted green while sickness remains; update calls this only
    /// while sickCounter is positive, so the white reset runs in the call where the counter crosses
    /// zero.
    /// </summary>
    public void handleSickness() {
        sickCounter -= 0.01f * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
        sickHitcounter -= 0.1f * SettingsManager.modspeed * UnityEngine.Time.deltaTime;

        if(sickHitcounter <= 0f) {
            this.gotHitNoArmorOrKnockBack(1f);
            sickHitcounter = sickHitCountOG;
        }
        if(sickCounter > 0f) {
            if(this.isSingleSprite) {
                if(this.currentColor() != UnityEngine.Color.green) {
                    this.setColor(HexToColor(DBgreen()));
                }
            } else {
                if(head.currentColor() != UnityEngine.Color.green) {
                    head.setColor(HexToColor(DBgreen()));
                }
                if(torso.currentColor() != UnityEngine.Color.green) {
                    torso.setColor(HexToColor(DBgreen()));
                }
                if(legs.currentColor() != UnityEngine.Color.green) {
                    legs.setColor(HexToColor(DBgreen()));
                }
            }
        } else {
            if(this.isSingleSprite) {
                if(this.currentColor() != UnityEngine.Color.white) {
                    this.setColor(UnityEngine.Color.white);
                }
            } else {
                if(head.currentColor() != UnityEngine.Color.white) {
                    head.setColor(UnityEngine.Color.white);
                }
                if(torso.currentColor() != UnityEngine.Color.white) {
                    torso.setColor(UnityEngine.Color.white);
                }
                if(legs.currentColor() != UnityEngine.Color.white) {
                    legs.setColor(UnityEngine.Color.white);
                }
            }
        }
    }

    public void ClearIcon() {
        if(icon != null) {
            icon.RemoveAllChildren();
            icon.RemoveFromContainer();
            icon = null;
        }
    }

    /// <summary>
    /// Recomputes rank from the highest skill: any skill above 15 gives 3, above 8 gives 2, above 2
    /// gives 1, else 0; repair 9 with all others 0 gives rank 2. It moves the health bar below the
    /// sprite, refreshes the crew icon, places it just left of the bar at the same height, and
    /// passes the icon sprite to the plate when there is one.
    /// </summary>
    public void CalculateRank() {
        if(healthbar == null) {
            addHealthBar();
        }
        if(healthbar.y != -(this.height / 2f) - 3f - (healthbar.height / 2f)) {
            healthbar.y = -(this.height / 2f) - 3f - (healthbar.height / 2f);
        }


        rank = 0;
        if(engineeringLevel > 15 || navigationLevel > 15 || scanLevel > 15 || repairLevel > 15 || tacticalLevel > 15) {
            rank = 3;
        } else if(engineeringLevel > 8 || navigationLevel > 8 || scanLevel > 8 || repairLevel > 8 || tacticalLevel > 8) {
            rank = 2;
        } else if(engineeringLevel > 2 || navigationLevel > 2 || scanLevel > 2 || repairLevel > 2 || tacticalLevel > 2) {
            rank = 1;
        }

        if(icon == null) {
            addIcon(false);
        }
        icon.setAsCrewmen(this, CrewmenManager.getCrewmansIndex(this));

        healthbar.x += 1f;
        icon.x = healthbar.x - (healthbar.width / 2f) - (icon.width / 2f) - 1f;
        icon.y = healthbar.y;
        if(this.plate != null) {
            this.plate.SetRank(this.icon.getSpriteString());
        }
    }

    /// <summary>
    /// Maps rank to its display name and repeats the bar and icon placement; a rank outside 0 to 3
    /// leaves rankString unchanged.
    /// </summary>
    public void SetRank() {
        if(healthbar.y != -(this.height / 2f) - 3f - (healthbar.height / 2f)) {
            healthbar.y = -(this.height / 2f) - 3f - (healthbar.height / 2f);
        }

        if(rank == 0) {
            rankString = "NOVICE";
        } else if(rank == 1) {
            rankString = "APPRENTICE";
        } else if(rank == 2) {
            rankString = "JOURNEYMAN";
        } else if(rank == 3) {
            rankString = "MASTER";
        }

        if(icon == null) {
            addIcon(false);
        }
        icon.setAsCrewmen(this, CrewmenManager.getCrewmansIndex(this));

        this.healthbar.x += 1f;
        icon.x = healthbar.x - (healthbar.width / 2f) - (icon.width / 2f) - 1f;
        icon.y = healthbar.y;
        if(this.plate != null) {
            this.plate.SetRank(this.icon.getSpriteString());
        }
    }

    /// <summary>
    /// Hides the sprite parts while the invisible trait holds; nothing here makes them visible
    /// again.
    /// </summary>
    public void HandleInvisible() {
        if(traits.invisible) {
            if(singleSprite != null && singleSprite.isVisible) {
                singleSprite.isVisible = false;
            } else if(head.isVisible) {
                head.isVisible = false;
                torso.isVisible = false;
                legs.isVisible = false;
            }
        }
    }

    /// <summary>
    /// Moves from p0 toward p1 by fraction t of the distance, e.g. from (0,0) to (10,0) with t 0.1
    /// gives (1,0); equal points return p0, which avoids dividing by zero.
    /// </summary>
    UnityEngine.Vector2 IntermediatePoint(UnityEngine.Vector2 p0, UnityEngine.Vector2 p1, float t) {
        UnityEngine.Vector2 d = p1 - p0;
        float magn = d.magnitude;

        if(magn == 0) {
            return p0;
        }

        UnityEngine.Vector2 n = d / magn;
        return p0 + n * (magn * t);
    }

    /// <summary>
    /// Keeps the pet in the crewman's container just above it in sort order, animates it running or
    /// shooting to match isAttacking, and eases it 10 percent of the way to a spot 8 px right of
    /// the crewman each frame, snapping it there when over 32 px away. Without a pet, one is
    /// created when the ZapZat upgrade is present.
    /// </summary>
    public void UpdatePet() {
        if(pet != null) {
            if(this.container != null) {
                if(pet.container != container) {
                    pet.RemoveFromContainer();
                    container.AddChild(pet);
                    pet.sortZ = sortZ + 0.1f;
                }
            }

            if(!isAttacking) {
                pet.run();
                pet.isAttacking = false;
            } else {

                pet.standshootanim();
            }
            pet.SetPosition(IntermediatePoint(pet.position(), new UnityEngine.Vector2(this.x + 8f, this.y), 0.1f));

            if(UnityEngine.Vector2.Distance(new UnityEngine.Vector2(this.x + 8f, this.y), pet.GetPosition()) > 32f) {
                pet.setTotallyAtPosition(new UnityEngine.Vector2(this.x + 8f, this.y));
            }
        } else {
            if(upgrades != null) {
                if(upgrades.HasZapZat()) {
                    pet = new ZapZat();
                }
            }
        }
    }

    /// <summary>
    /// Keeps the Krill gun's ammo equal to hunger and its max ammo equal to max hunger, re-creating
    /// the gun if it is missing; without krill, the sprite is added once the upgrade appears.
    /// </summary>
    public void UpdateKrill() {
        if(krill != null) {
            if(gun != null) {
                if(gun.maxAmmo != GetMaxHunger()) {
                    gun.maxAmmo = GetMaxHunger();
                }
                if(gun.currentAmmo != GetCurrentHungerLevel()) {
                    gun.currentAmmo = GetCurrentHungerLevel();
                }
            } else {
                swapGun(new Krill());
            }
        } else {
            if(upgrades != null && upgrades.HasKrill()) {
                addKrill();
            }
        }
    }

    /// <summary>
    /// Refreshes a visible, attached plate: face once, HP, action icon, rank icon when missing, and
    /// a highlight that is blue when selected, red below a fifth of max HP (under 20 of 100),
    /// purple otherwise; colours are set only when they change.
    /// </summary>
    public void UpdatePlate() {
        if(plate != null) {
            if(plate.isVisible) {
                if(plate.container != null) {
                    if(plate.hasFaceData == false) {
                        plate.SetFace(this);
                    }
                    plate.UpdateHP(this.getHealth(), GetHpOriginal());
                    plate.UpdateActionIcon(actionIcon);
                    if(plate.icon == null) {
                        plate.SetRank(this.icon.getSpriteString());
                    }
                    if(isSelected) {
                        if(plate.GetHighlightColor() != HexToColor(DBblue())) {
                            plate.SetHIghlightColor(HexToColor(DBblue()));
                            plate.GetLabel().color = HexToColor(DBwhite());
                        }
                    } else if(this.getHealth() < this.GetHpOriginal() / 5f) {
                        if(plate.GetHighlightColor() != HexToColor(DBred())) {
                            plate.SetHIghlightColor(HexToColor(DBred()));
                            plate.GetLabel().color = HexToColor(DBwhite());
                        }
                    } else {
                        if(plate.GetHighlightColor() != HexToColor(DBpurple())) {
                            plate.SetHIghlightColor(HexToColor(DBpurple()));
                            plate.GetLabel().color = HexToColor(DBmedgrey());
                        }
                    }
                }
            }
        }
    }
}
