/*
 * Turns string ids into game objects: levels, planet maps, upgrades, traits, enemies, player guns,
 * ship guns, armor, drop items, inventory items, stations, ships and crewmen. Enemies, traits,
 * player guns, ship guns, inventory items, ships and crew races are first looked up by id in XML
 * documents, which are read from disk on first use and then kept in static fields. When a matching
 * element with children exists, a FromNode method copies its child elements into a new object.
 * Traits, player guns, ship guns and inventory items otherwise fall back to a hard-coded map from
 * id to concrete class, while enemies, ships and crewmen return null. The node parsers call the
 * other factories, so an enemy pulls in player guns and a crewman pulls in armor and a trait. All
 * members are static, so the cached documents and the random item pool are shared by every caller.
 */
using System;
using System.Runtime.CompilerServices;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// this is the factory creator for all game items
/// </summary>


public class MasterItemGenerator : FNode
{
   /// <summary>
   /// Folder prefixes for the data files. Each Load method appends its own fixed file name directly
   /// to one of these, so every prefix needs its trailing slash, and changing one redirects only
   /// the list that reads it.
   /// </summary>
   public static string modpath = "Assets/Resources/Mods/";
    public static string path = "Assets/Resources/TextFiles/";
    public static string itempath = "Assets/Resources/TextFiles/";
    public static string weaponpath= "Assets/Resources/TextFiles/";
    public static string shippath = "Assets/Resources/TextFiles/";
    public static string enemypath  = "Assets/Resources/TextFiles/";
    public static string shipweaponpath  = "Assets/Resources/TextFiles/";
    public static string racespath  = "Assets/Resources/TextFiles/";
	public static string traitspath  = "Assets/Resources/TextFiles/";
	
	/// <summary>
	/// Pool of inventory ids for generateCompletelyRandomItem. It stays null until that method
	/// first runs and fills it through generateItemList, and the filled list is reused for the rest
	/// of the process.
	/// </summary>
	static List<string> items;
	
    /// <summary>
    /// Parsed data files, one per category. Each is null until its Load method runs, and after that
    /// the same document serves every later lookup, so edits to the file on disk are not seen
    /// without a restart.
    /// </summary>
    static XmlDocument itemList;
    static XmlDocument weaponList;
    static XmlDocument shipList;
    static XmlDocument enemyList;
    static XmlDocument shipWeaponList;
    static XmlDocument races;
    static XmlDocument traitList;


    /// <summary>
    /// Maps a level id to a Level subclass with an exact, case-sensitive else-if chain. More than
    /// one spelling can lead to the same class. An id that matches nothing falls through with l
    /// still null, gets logged, and null is returned.
    /// </summary>
    public static Level generateLevelByString(string str)
    {
        Level l = null;
        if (str == "primus")
        {
            l = new Primus();
        }
        else
        if (str == "exteris")
        {
            l = new Exteris();
        }
        else
        if (str == "secundus")
        {
            l = new Secundus();
        }
        else
        if (str == "sakari")
        {
            l = new Sakari();
        }
        else
        if (str == "xiwang")
        {
            l = new Xiwang();
        }
        else
        if (str == "zephyr")
        {
            l = new Zephyr();
        }
        else
        if (str == "xiwang_hills")
        {
            l = new XiwangHills();
        }
        else
        if (str == "xiwang_underground")
        {
            l = new XiwangUnderground();
        }
        else
        if (str == "xiwang_caves")
        {
            l = new XiwangCaves();
        }
        else
        if (str == "sakari_colony_a")
        {
            // "sakari_colony_a" and "sakari_colonya" below both build sakaricolonya, and the two
            // "b" spellings both build sakaricolonyb, so either id can be used for the same level.
            l = new sakaricolonya();
        }
        else
        if (str == "sakari_plains")
        {
            l = new sakariplains();
        }
        else
        if (str == "sakari_colony_b")
        {
            l = new sakaricolonyb();
        }
        else
        if (str == "sakari_colonya")
        {
            l = new sakaricolonya();
        }
        else
        if (str == "sakari_colonyb")
        {
            l = new sakaricolonyb();
        }

        // Reached for every id, matched or not. Only unmatched ids are logged, which makes a
        // misspelled id in data visible in the console.
        if (l == null)
        {
            Debug.Log(str);
        }
        return l;
    }
	
    /// <summary>
    /// Maps an upgrade id to a CrewmanUpgrade with early returns on exact, case-sensitive matches.
    /// Any other string, null included, is logged and gives null, so callers have to handle a
    /// missing upgrade.
    /// </summary>
    public static CrewmanUpgrade GenerateUpgradeByString(string str)
    {
        if (str == "hp20")
        {
            return new Upgrade_hp20();
        }
        if (str == "shield")
        {
            return new Upgrade_shield();
        }
        if (str == "zapzat")
        {
            return new upgrade_zapzat();
        }
        if (str == "krill")
        {
            return new Upgrade_krill();
        }
        if (str == "hp50")
        {
            return new upgrade_hp50();
        }
        if (str == "psychic")
        {
            return new upgrade_psychic();
        }
        
            Debug.Log(str);
        
        return null;
    }
	
    /// <summary>
    /// Looks up an enemy by id in the enemy list and builds it through GenerateEnemyFromNode. There
    /// is no hard-coded fallback: an id with no matching element, or one whose element has no
    /// children, gives null.
    /// </summary>
    public static Enemy GenerateEnemyFromString(string str)
    {

        LoadEnemyList();
        // For an id of "slime" this builds //ENEMIES/enemy[@id='slime'], which finds the first
        // enemy element under an ENEMIES element with that id attribute. An id containing a single
        // quote makes the expression invalid, and SelectSingleNode then throws.
        string commandstring = "//ENEMIES/enemy[@id='" + str + "']";
        XmlNode item = enemyList.SelectSingleNode(commandstring);
        // An element that exists but has no child nodes counts as not found, so an empty
        // placeholder entry in the file behaves like a missing one.
        if (item != null && item.ChildNodes != null && item.ChildNodes.Count > 0)
        {

            return GenerateEnemyFromNode(item, str);
        }
        return null;
    }
	
	
	
	/// <summary>
	/// Returns a ready-made status condition for two known names. GenerateWeaponFromNode calls it
	/// to replace a parsed weapon condition whose name matches one of them. Fields not set in each
	/// initializer keep StatusCondition's defaults.
	/// </summary>
	private static StatusCondition GetConditionByString(string str)
	{
		if(str == "poison")
		{	
			// The preset for "poison". The same values are also built inline in
			// GenerateEnemyFromNode for the enemy gun adjustment, so a change here alone does not
			// alter that path.
			return new StatusCondition()
			{
				name = "psn", 
				conditionCooldownOG =6f,
				cooldown = 60, 
				conditionCooldown = 6f,
				halfSpeed = true, 
				isPoison = true, 
				amount = 0.1f, 
				iconString = "psnicon", 
			};
		}
		
		// The preset for "ggfreeze", matched by exact name. It has the same field values as the
		// inline copy in GenerateEnemyFromNode.
		if(str == "ggfreeze")
		{
			return new StatusCondition()
			{
				posIsBottom = true, 
				cantMove = true,
				cooldown = 6,
				effectSound = "gooeffect",
				effectSprite = "googround",
				name = "ggfreeze", 
				iconString = "psnicon"
			};
		}
		
		
		
		
		
		// Any other name, null included, gives null. The caller then keeps the condition it parsed
		// itself.
		return null;
	}
	
	
	

	
    /// <summary>
    /// Builds an Enemy in two passes. First, every child element is read into local variables. Then
    /// a new Enemy is configured from those locals in a fixed order: stats, sprites, guns with
    /// their adjustments, behaviour flags, random direction, health bar. Because of this, the order
    /// of elements in the XML does not affect the result except where the same element appears more
    /// than once.
    /// </summary>
    private static Enemy GenerateEnemyFromNode(XmlNode enemyData, string str)
    {

        // Every setting starts as null, false or zero, so an element missing from the XML leaves
        // that default in place on the enemy.
        string shootGun = null;
        string shootRifle = null;
        string standSprite = null;
        string grun2 = null;
        string gjump = null;
        string gspin = null;
        string grun = null;
        string detailString = null;
        string punch = null;
        string gSingleItem = null;
        string grunAnim = null;
		string gAdjustAmmo = null;
		string gAdjustCondition = null;

        Vector2 shootingPoint = Vector2.zero;

        List<string> gSplits = null;

        bool usesBlood = false;
        bool livesOnCeiling = false;
        bool spriteIsTall = false;
        bool canMove = false;
        bool canShoot = false;
        bool canChase = false;
        bool defiesGravity = false;
        bool idles = false;
        bool idlesWithRunAnim = false;
        bool avoidsLedges = false;
        bool bouncesOnWalls = false;
        bool moveBackwards = false;
        bool returnToMovement = false;
        bool looksAround = false;
        bool giantSprite = false;
        bool wanders = false;
        bool ignoreYKnock = false;
        bool ignoreKnockback = false;
        bool hidesGun = false;
        bool canstealth = false;
        bool helpsAllies = false;
        bool pausesWhenAttacks = false;
        bool attacksWhenClose = false;
        bool isSingleSprite = false;
        bool requiresPunch = false;
        bool sparks = false;
        bool jumpsAtPlayer = false;
        bool dashesToPlayer = false;
        bool bouncesEdgeOfScreen = false;
        bool swoopsDown = false;
        bool fliesIdle = false;
        bool swapsAnger = false;
		bool statics = false;
        float helpRange = 0f;
        float healthgen = 0f;
        float speed = 0f;
        float attackStandCooldown = 0f;
        float quality = 0f;
        float awareness = 0f;
        float miscCooldown = 0f;
		float adjustCooldown = 0f;
		float adjustknockback = 0f;
		float adjustPower = 0f;
		float adjustYKnock = 0f;
		float adjustRechargeRate = 0f;
        int debrisAmount = 0;

        // Each child is tested against every known name with independent ifs. An unrecognised
        // element is silently ignored. A repeated element overwrites the earlier value, except
        // "split", which accumulates.
        for (int i = 0; i < enemyData.ChildNodes.Count; i++)
        {
            if (enemyData.ChildNodes[i].Name == "name")
            {
                string name = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "sprite")
            {

                // The "sprite" element feeds gspin, which is passed to enemy.setSprite after the
                // loop whether or not single-sprite mode is on.
                gspin = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "stand")
            {

                // "stand", "shootgun", "shootrifle", "run", "jump" and "punch" are used only when
                // the "singlesprite" flag is present. Otherwise they are read and then ignored.
                standSprite = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "gun2")
            {

                // "gun2" names a secondary weapon. Its presence later turns on usesSecondaryWeapon
                // and builds a second gun without any of the adjgun changes.
                grun2 = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "shootgun")
            {

                shootGun = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "shootrifle")
            {

                shootRifle = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "gun")
            {

                // "gun" holds a weapon id, later resolved through generatePlayerGunByInt. The
                // adjgun values only take effect when this element is present.
                grun = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "detail")
            {

                detailString = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "punch")
            {

                // "punch" and "run" are written as "base,count". For example, "abd_punch,3"
                // becomes the atlas elements abd_punch1, abd_punch2 and abd_punch3.
                punch = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "definitedrop")
            {

                // "definitedrop" is an id handed to addItemToDefinitelyDrop once the enemy is
                // built.
                gSingleItem = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "gun2")
            {

                grun2 = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "jump")
            {

                gjump = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "run")
            {

                grunAnim = (enemyData.ChildNodes[i].InnerText);
            }
			 if (enemyData.ChildNodes[i].Name == "adjgunammo")
            {

                // "adjgunammo" replaces the ammoString of the enemy's current gun after the gun
                // has been set up. It is applied outside the gun block, so it runs even without a
                // "gun" element.
                gAdjustAmmo = (enemyData.ChildNodes[i].InnerText);
            }
			if (enemyData.ChildNodes[i].Name == "adjguncondition")
            {

                // "adjguncondition" only has an effect when it reads exactly "poison" or
                // "ggfreeze". The value is logged when it is read and again when it is applied.
                gAdjustCondition = (enemyData.ChildNodes[i].InnerText);
				Debug.Log(gAdjustCondition);
            }

            // Each "split" element adds one entry in document order. The list is created only when
            // the first one is seen, so an enemy with no splits gets null rather than an empty
            // list.
            if (enemyData.ChildNodes[i].Name == "split")
            {
                if (gSplits == null)
                {
                    gSplits = new List<string>();
                }
                gSplits.Add(enemyData.ChildNodes[i].InnerText);
            }
            // Most flags are set by the element's presence alone: both <blood/> and
            // <blood>0</blood> set usesBlood. "tall" is the one flag here that also checks its
            // text.
            if (enemyData.ChildNodes[i].Name == "blood")
            {
                usesBlood = true;
            }
            if (enemyData.ChildNodes[i].Name == "ceiling")
            {
                livesOnCeiling = true;
            }
            if (enemyData.ChildNodes[i].Name == "tall")
            {
                // Only the exact text "1" counts. Text such as "true" or " 1" leaves spriteIsTall
                // false.
                if (enemyData.ChildNodes[i].InnerText == "1")
                {
                    spriteIsTall = true;
                }

            }
            if (enemyData.ChildNodes[i].Name == "canmove")
            {
                canMove = true;
            }
            if (enemyData.ChildNodes[i].Name == "canshoot")
            {
                canShoot = true;
            }
            if (enemyData.ChildNodes[i].Name == "canchase")
            {
                canChase = true;
            }

            if (enemyData.ChildNodes[i].Name == "defygravity")
            {
                defiesGravity = true;
            }
            if (enemyData.ChildNodes[i].Name == "idles")
            {
                idles = true;
            }
            if (enemyData.ChildNodes[i].Name == "idlewithrun")
            {
                idlesWithRunAnim = true;
            }
            if (enemyData.ChildNodes[i].Name == "avoidledges")
            {
                avoidsLedges = true;
            }
            if (enemyData.ChildNodes[i].Name == "bouncesonwalls")
            {
                bouncesOnWalls = true;
            }
            if (enemyData.ChildNodes[i].Name == "movebackwards")
            {
                moveBackwards = true;
            }
            if (enemyData.ChildNodes[i].Name == "returntomovement")
            {
                returnToMovement = true;
            }
            if (enemyData.ChildNodes[i].Name == "looksaround")
            {
                looksAround = true;
            }
            if (enemyData.ChildNodes[i].Name == "giant")
            {
                giantSprite = true;
            }
            if (enemyData.ChildNodes[i].Name == "wanders")
            {
                wanders = true;
            }
            if (enemyData.ChildNodes[i].Name == "ignoreyknock")
            {
                ignoreYKnock = true;
            }
            if (enemyData.ChildNodes[i].Name == "ignoreknockback")
            {
                ignoreKnockback = true;
            }
            if (enemyData.ChildNodes[i].Name == "hidegun")
            {
                hidesGun = true;
            }
            if (enemyData.ChildNodes[i].Name == "fliesidle")
            {
                fliesIdle = true;
            }
            if (enemyData.ChildNodes[i].Name == "bouncesonedgeofscreen")
            {
                bouncesEdgeOfScreen = true;
            }
            if (enemyData.ChildNodes[i].Name == "swoops")
            {
                swoopsDown = true;
            }
            if (enemyData.ChildNodes[i].Name == "jumpsatplayer")
            {
                jumpsAtPlayer = true;
            }
            if (enemyData.ChildNodes[i].Name == "swapanger")
            {
                swapsAnger = true;
            }
            if (enemyData.ChildNodes[i].Name == "pausewhenattacking")
            {
                pausesWhenAttacks = true;
            }
            if (enemyData.ChildNodes[i].Name == "attackwhenclose")
            {
                attacksWhenClose = true;
            }
            if (enemyData.ChildNodes[i].Name == "singlesprite")
            {
                isSingleSprite = true;
            }
            if (enemyData.ChildNodes[i].Name == "requirespunch")
            {
                requiresPunch = true;
            }
            // "punchanim" is a second spelling of "requirespunch". Either one marks the enemy's
            // gun as needing the punch animation.
            if (enemyData.ChildNodes[i].Name == "punchanim")
            {
                requiresPunch = true;
            }
            if (enemyData.ChildNodes[i].Name == "helpsallies")
            {
                helpsAllies = true;
            }

            if (enemyData.ChildNodes[i].Name == "sparks")
            {
                sparks = true;
            }
			 if (enemyData.ChildNodes[i].Name == "statics")
            {
                statics = true;
            }

            if (enemyData.ChildNodes[i].Name == "helprange")
            {
                // Numbers are parsed with the invariant culture, so "1.5" reads as 1.5 whatever
                // the machine's locale. Text that is not a number throws FormatException and
                // aborts building this enemy.
                helpRange = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "hp")
            {
                // "hp" becomes both the original and the current health, so the enemy starts with
                // the two equal.
                healthgen = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "speed")
            {
                speed = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "attackstandcool")
            {
                // "attackstandcool" fills both the reset value and the running cooldown, so the
                // enemy starts with a full cooldown.
                attackStandCooldown = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "quality")
            {
                // Quality is parsed as a float and truncated when assigned to the enemy: "2.9"
                // gives 2.
                quality = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "awareness")
            {
                awareness = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }

            if (enemyData.ChildNodes[i].Name == "misccooldown")
            {
                miscCooldown = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
			 // The adjgun values are deltas added to the gun's own stats, not replacements. With a
			 // gun power of 10 and adjgunpower "-3", the enemy's gun ends with 7. A missing
			 // element adds 0.
			 if (enemyData.ChildNodes[i].Name == "adjguncool")
            {
                adjustCooldown = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
			if (enemyData.ChildNodes[i].Name == "adjgunknock")
            {
                adjustknockback = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
			if (enemyData.ChildNodes[i].Name == "adjgunpower")
            {
                adjustPower = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
			if (enemyData.ChildNodes[i].Name == "adjgunyknock")
            {
                adjustYKnock = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
			if (enemyData.ChildNodes[i].Name == "adjgunrechargerate")
            {
                // A positive "adjgunrechargerate" also switches recharging on for the gun. Zero or
                // a negative value adds nothing and leaves the recharge switch as the gun had it.
                adjustRechargeRate = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }

            if (enemyData.ChildNodes[i].Name == "debris")
            {
                // Debris is parsed as a float and then truncated, so "3.7" gives 3.
                // GetShipFromNode parses its debris with int.Parse, where "3.7" would throw.
                debrisAmount = (int)float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "shootpoint")
            {
                // "shootpoint" is "x,y": "4,-2" gives (4, -2). Text without a comma leaves split
                // with one entry, and reading split[1] throws IndexOutOfRangeException.
                string[] split = enemyData.ChildNodes[i].InnerText.Split(',');
                shootingPoint.x = float.Parse(split[0], CultureInfo.InvariantCulture);
                shootingPoint.y = float.Parse(split[1], CultureInfo.InvariantCulture);

            }

        }

        //set everything
        Enemy enemy = new Enemy();

        enemy.splits = gSplits;
        enemy.quality = (int)quality;
        enemy.debrisAmount = debrisAmount;
        enemy.spriteIsTall = spriteIsTall;
        enemy.moveBackward = moveBackwards;
        enemy.bouncesOnWalls = bouncesOnWalls;
        enemy.canMove = canMove;
        enemy.canShoot = canShoot;
        enemy.avoidsLedges = avoidsLedges;
        enemy.isSingleSprite = isSingleSprite;
        // Both calls receive the same hp value, the original first, so the enemy starts at its
        // full value.
        enemy.SetHpOriginal(healthgen);
        enemy.setHealth(healthgen);
        enemy.runSpeed = speed;
        enemy.canChase = canChase;
        enemy.looksAround = looksAround;
        enemy.attackStandCooldownOG = attackStandCooldown;
        enemy.attackStandCooldown = attackStandCooldown;
        enemy.setSprite(gspin);
        // In single-sprite mode the enemy's own sprite is hidden, and a CrewSpriteSegment built
        // from named atlas elements is attached as a child to draw it instead.
        if (isSingleSprite)
        {
            enemy.setIsVisible(false);
            enemy.singleSprite = new CrewSpriteSegment();
            enemy.singleSprite.stand = Futile.atlasManager.GetElementWithName(standSprite);
            if (shootRifle != null)
            {
                enemy.singleSprite.shootrifle = Futile.atlasManager.GetElementWithName(shootRifle);
            }
            if (shootGun != null)
            {
                enemy.singleSprite.shootgun = Futile.atlasManager.GetElementWithName(shootGun);
            }
            if (grunAnim != null)
            {

                // The count after the comma sizes the array, and frames are named base plus a
                // 1-based index. "abd_run,4" gives abd_run1 through abd_run4. A count of 0 gives
                // an empty array, and text without a comma throws when reading sp[1].
                string[] sp = grunAnim.Split(',');
                enemy.singleSprite.run = new FAtlasElement[int.Parse(sp[1])];
                for (int i = 0; i < enemy.singleSprite.run.Length; i++)
                {
                    int j = i + 1;
                    enemy.singleSprite.run[i] = Futile.atlasManager.GetElementWithName(sp[0] + j);
                }

            }
            
            if (gjump != null)
            {
                enemy.singleSprite.jump = Futile.atlasManager.GetElementWithName(gjump);

            }
            if (punch != null)
            {
                string[] sp = punch.Split(',');
                enemy.singleSprite.punch = new FAtlasElement[int.Parse(sp[1])];
                for (int i = 0; i < enemy.singleSprite.punch.Length; i++)
                {
                    int j = i + 1;
                    enemy.singleSprite.punch[i] = Futile.atlasManager.GetElementWithName(sp[0] + j);
                }
            }



            // The segment starts on the fixed element "enemy_abductor_stand" rather than
            // standSprite, then standing() is called, before the segment is added as a child so it
            // is drawn with the enemy.
            enemy.singleSprite.setSprite("enemy_abductor_stand");
            enemy.singleSprite.standing();
            enemy.AddChild(enemy.singleSprite);
        }

        enemy.Awareness = awareness;
        enemy.detailString = detailString;

        if (grun != null)
        {
            // The generated gun replaces the enemy's current one. All following adjustments go
            // through getGun(), so they act on this new gun.
            enemy.swapGun(generatePlayerGunByInt(grun));
			enemy.getGun().cooldownOrig += adjustCooldown;
			enemy.getGun().knockBackAmount += adjustknockback;
			enemy.getGun().power += adjustPower;
			enemy.getGun().yKNock += adjustYKnock;
			// Example: a gun with rechargeRate 0.5 and adjgunrechargerate 0.2 ends with 0.7 and
			// recharges set to true.
			if(adjustRechargeRate > 0)
			{
				enemy.getGun().recharges = true;
				enemy.getGun().rechargeRate += adjustRechargeRate;
			}
            if (requiresPunch)
            {
                enemy.getGun().requiresPunchAnimation = true;
            }
			
			
			 // These conditions repeat the presets in GetConditionByString field for field. Any
			 // other name leaves the gun's condition and hasStatusCondition as the gun already had
			 // them.
			 if (gAdjustCondition != null)
            {
				Debug.Log(gAdjustCondition);
				if(gAdjustCondition == "poison")
				{	StatusCondition poison = new StatusCondition()
						{
							name = "psn", 
							conditionCooldownOG =6f,
							cooldown = 60, 
							conditionCooldown = 6f,
							halfSpeed = true, 
							isPoison = true, 
							amount = 0.1f, 
							iconString = "psnicon", 
						};
					enemy.getGun().condition = poison;	
					enemy.getGun().hasStatusCondition = true;
				}
				if(gAdjustCondition == "ggfreeze")
				{
					StatusCondition ggfreeze = new StatusCondition()
						{
							posIsBottom = true, 
							cantMove = true,
							cooldown = 6,
							effectSound = "gooeffect",
							effectSprite = "googround",
							name = "ggfreeze", 
							iconString = "psnicon"
						};
					enemy.getGun().condition = ggfreeze;	
					enemy.getGun().hasStatusCondition = true;
					Debug.Log("gave condition "+ggfreeze.name);
				}
			}
        }
        if (gSingleItem != null)
        {
            enemy.addItemToDefinitelyDrop(gSingleItem);
        }
        // The secondary gun is generated on its own and gets none of the adjgun changes, the punch
        // requirement or the condition applied to the main gun.
        if (grun2 != null)
        {
            enemy.usesSecondaryWeapon = true;
            enemy.secondGun = generatePlayerGunByInt(grun2);

        }
		if (gAdjustAmmo != null)
		{
			enemy.getGun().ammoString = gAdjustAmmo;
		}

        enemy.usesBlood = usesBlood;
        enemy.livesOnCeiling = livesOnCeiling;
        enemy.defiesGravity = defiesGravity;
        enemy.idles = idles;
        enemy.idlesWithRunAnim = idlesWithRunAnim;
        enemy.dashesToPlayer = dashesToPlayer;
        enemy.ignoreYKnock = ignoreYKnock;
        enemy.ignoreKnockback = ignoreKnockback;
        enemy.canstealth = canstealth;
        enemy.helpsAllies = helpsAllies;
        enemy.helpRange = helpRange;
        enemy.wanders = wanders;
        enemy.returnToMovement = returnToMovement;
        enemy.pausesWhenAttacks = pausesWhenAttacks;
        enemy.attacksWhenClose = attacksWhenClose;
        enemy.spriteIsGiant = giantSprite;
        enemy.sparks = sparks;
        enemy.swoopsDown = swoopsDown;
        enemy.fliesIdle = fliesIdle;
        enemy.swapsAnger = swapsAnger;
        enemy.jumpsAtPlayer = jumpsAtPlayer;
        enemy.bouncesONEdgeOfscreen = bouncesEdgeOfScreen;
        // Hiding acts on whatever gun getGun() returns at this point, which is the "gun" weapon
        // when one was given.
        if (hidesGun)
        {
            enemy.getGun().isVisible = false;
        }

        enemy.statics = statics;
		
		// "misccooldown" sets both the reset value and the running value, so the enemy starts with
		// a full cooldown.
		enemy.miscCooldownOG = miscCooldown;
		enemy.miscCooldown = miscCooldown;
		
		
        enemy.shootpoint = shootingPoint;
        // Enemies that can move pick a direction at random. Range(0, 100) gives 0 to 99, so values
        // 0 to 49 (half of them) choose forward. The roll only sets a flag to true and never
        // clears the moveBackward value copied from "movebackwards" earlier.
        if (canMove)
        {
            if (UnityEngine.Random.Range(0, 100) < 50)
            {
                enemy.moveForward = true;
            }
            else
            {
                enemy.moveBackward = true;
            }
        }

        //generate health bar
        enemy.SetupHealthBar();
        return enemy;
    }


    /// <summary>
    /// Builds a Trait from a trait element in the same two passes as enemies: children are read
    /// into locals, then copied onto a new Trait. Most flags are set by element presence, and
    /// missing elements leave false, null or 0.
    /// </summary>
    private static Trait GenerateTraitFromNode(XmlNode enemyData, string str)
    {

        string name = null;
        string gspin = null;
        string descstring = null;
        float modifier = 0;

        bool permhp = false;
        bool movementmod = false;
        bool improvesaccuracy = false;
        bool tactician = false;
        bool expmod = false;
        bool cooldn = false;
        bool range = false;
        bool isLive = false;
        bool isRadioactive = false;
        bool adustsHP = false;
        bool isPugilist = false;
        bool isNinja = false;
        bool chanceToNotFire = false;
        bool isMedic = false;
        bool invisible = false;
        bool boostsCrewXP = false;
        bool inspires = false;
        bool hipster = false;
        bool gunrunner = false;
        bool takesMoney = false;
        bool betterRepair = false;
        bool islootingmod = false;
        bool isfood = false;
        bool avoidsDeath = false;
        bool firerepmod = false;
        bool multipliesmoney = false;
        bool explodes = false;
        bool diplomat = false;
        bool iscold = false;
        bool bluesme = false;
        bool arsonist = false;
        bool likesde = false;
        for (int i = 0; i < enemyData.ChildNodes.Count; i++)
        {
            if (enemyData.ChildNodes[i].Name == "name")
            {
                name = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "sprite")
            {
                gspin = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "description")
            {
                descstring = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "modifier")
            {
                // "modifier" is the single numeric value a trait carries. It is parsed with the
                // invariant culture, and non-numeric text throws FormatException.
                modifier = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "permhp")
            {
                permhp = true;
            }
            if (enemyData.ChildNodes[i].Name == "movementmod")
            {
                movementmod = true;
            }

            if (enemyData.ChildNodes[i].Name == "improvesaccuracy")
            {
                improvesaccuracy = true;
            }
            if (enemyData.ChildNodes[i].Name == "tactician")
            {
                tactician = true;
            }

            if (enemyData.ChildNodes[i].Name == "expmod")
            {
                expmod = true;
            }
            // Element names are matched case-sensitively, and this one is written "cooldownMod"
            // with a capital M, unlike its neighbours. Writing "cooldownmod" in the file is
            // ignored.
            if (enemyData.ChildNodes[i].Name == "cooldownMod")
            {
                cooldn = true;
            }
            if (enemyData.ChildNodes[i].Name == "increaserange")
            {
                range = true;
            }
            if (enemyData.ChildNodes[i].Name == "live")
            {
                isLive = true;
            }
            if (enemyData.ChildNodes[i].Name == "radioactive")
            {
                isRadioactive = true;
            }
            if (enemyData.ChildNodes[i].Name == "adjustshp")
            {
                adustsHP = true;
            }
            if (enemyData.ChildNodes[i].Name == "pugilist")
            {
                isPugilist = true;
            }
            if (enemyData.ChildNodes[i].Name == "chancetonotfire")
            {
                chanceToNotFire = true;
            }

            if (enemyData.ChildNodes[i].Name == "ismedic")
            {
                isMedic = true;
            }
            if (enemyData.ChildNodes[i].Name == "invisible")
            {
                invisible = true;
            }
            if (enemyData.ChildNodes[i].Name == "inspire")
            {
                inspires = true;
            }
            if (enemyData.ChildNodes[i].Name == "boostcrewxp")
            {
                boostsCrewXP = true;
            }
            if (enemyData.ChildNodes[i].Name == "hipster")
            {
                hipster = true;
            }
            if (enemyData.ChildNodes[i].Name == "gunrunner")
            {
                gunrunner = true;
            }
            
			if (enemyData.ChildNodes[i].Name == "takesmoney")
            {
                takesMoney = true;
            }
			else if (enemyData.ChildNodes[i].Name == "takesmoney")
            {
                betterRepair = true;
            }
            if (enemyData.ChildNodes[i].Name == "food")
            {
                isfood = true;
            }

            if (enemyData.ChildNodes[i].Name == "avoiddeath")
            {
                avoidsDeath = true;
            }
            if (enemyData.ChildNodes[i].Name == "firerepmod")
            {
                firerepmod = true;
            }
            if (enemyData.ChildNodes[i].Name == "multipliesmoney")
            {
                multipliesmoney = true;
            }
            if (enemyData.ChildNodes[i].Name == "explodes")
            {
                explodes = true;
            }
            if (enemyData.ChildNodes[i].Name == "diplomat")
            {
                diplomat = true;
            }
            if (enemyData.ChildNodes[i].Name == "coldrice")
            {
                iscold = true;
            }
            if (enemyData.ChildNodes[i].Name == "bluemyself")
            {
                bluesme = true;
            }
            if (enemyData.ChildNodes[i].Name == "arsonist")
            {
                arsonist = true;
            }
            if (enemyData.ChildNodes[i].Name == "likesdeath")
            {
                likesde = true;
            }
        }

        //set them all up
        Trait trait = new Trait();
        // saveString keeps the id the trait was requested by, the same key GenerateTraitFromString
        // accepts, while name holds the display text from the XML.
        trait.name = name;
        trait.saveString = str;
        trait.description = descstring;
        trait.imageString = gspin;
        trait.modifier = modifier;
        trait.permanentHPAdjust = permhp;
        trait.isMovementModifier = movementmod;
        trait.improvesWeaponAccuracy = improvesaccuracy;
        trait.tacticalbonus = tactician;
        trait.isEXPmodifier = expmod;
        trait.cooldownMod = cooldn;
        trait.increasesRange = range;
        trait.isLive = isLive;
        trait.isRadioactive = isRadioactive;
        trait.adustsHP = adustsHP;
        trait.isPugilist = isPugilist;
        trait.isNinja = isNinja;
        trait.chanceToNotFire = chanceToNotFire;
        trait.isMedic = isMedic;
        trait.invisible = invisible;
        trait.boostsCrewXP = boostsCrewXP;
        trait.isInspire = inspires;
        trait.hipster = hipster;
        trait.isGunRUnner = gunrunner;
        trait.takesMoney = takesMoney;
        trait.betterRepair = betterRepair;
        trait.isLootingMOdifier = islootingmod;
        trait.isFood = isfood;
        trait.avoidsDeath = avoidsDeath;
        trait.fireRepMod = firerepmod;
        trait.multipliesMoneyAmount = multipliesmoney;
        trait.explodes = explodes;
        trait.isDiplomat = diplomat;
        trait.isColdrice = iscold;
        trait.isArsonist = arsonist;
        trait.likesDeath = likesde;
        trait.blueMyself = bluesme;
        

        return trait;
    }
	
	  /// <summary>
	  /// Looks the id up in the trait list first. If no element with children matches, it falls
	  /// back to a hard-coded map from id to Trait subclass. Ids matching neither path are logged
	  /// and give null.
	  /// </summary>
	  public static Trait GenerateTraitFromString(string str)
    {
        LoadTraitsList();
        string commandstring = "//TRAITS/trait[@id='" + str + "']";
        XmlNode item = traitList.SelectSingleNode(commandstring);
        if (item != null && item.ChildNodes != null && item.ChildNodes.Count > 0)
        {

            return GenerateTraitFromNode(item, str);
        }
        // This message is logged on the fallback path, which is taken only when the XML had no
        // usable entry for the id.
        Debug.Log("loaded from data "+str);
        Trait t = null;
        if (str == "energetic")
        {
            return new Trait_energetic();
        }
        if (str == "lethargic")
        {
            return new Trait_lethargic();
        }
        if (str == "first")
        {
            return new Trait_first();
        }

        if (str == "edwards")
        {
            return new Trait_Edwards();
        }

        if (str == "fastlearner")
        {
            return new Trait_FastLearner();
        }
        if (str == "slowlearner")
        {
            return new Trait_slowToLearn();
        }
        if (str == "keeneye")
        {
            return new Trait_keeneye();
        }
        if (str == "needsglasses")
        {
            return new Trait_needsGlasses();
        }
        if (str == "ezmoney")
        {
            return new Trait_ezmone();
        }

        if (str == "misfire")
        {
            return new Trait_misfire();
        }
        if (str == "macabre")
        {
            // Several fallback ids differ from the class they build: "macabre" gives Likes_Death,
            // "janitor" gives Trait_IJ and "ff" gives Trait_firefighter. Saved ids must match
            // these strings, not the class names.
            return new Likes_Death();
        }
        if (str == "janitor")
        {
            return new Trait_IJ();
        }
        if (str == "greed")
        {
            return new Trait_greed();
        }
        if (str == "pugilist")
        {
            return new Trait_Pugilist();
        }

        if (str == "bluemyself")
        {
            return new Trait_bluemyself();
        }

        if (str == "hipster")
        {
            return new Trait_hipster();
        }
        if (str == "nerd")
        {
            return new Trait_nerd();
        }
        if (str == "sharpshooter")
        {
            return new Trait_Sharpshooter();
        }
        if (str == "dullshooter")
        {
            return new Trait_dullshooter();
        }
        if (str == "greasemonkey")
        {
            return new trait_greasemonkey();
        }
        if (str == "slowshot")
        {
            return new Trait_slowshot();
        }
        if (str == "fastshot")
        {
            return new trait_fastshot();
        }
        if (str == "grabby")
        {
            return new Trait_grabby();
        }
        if (str == "butterfingers")
        {
            return new Trait_butterfingers();
        }
        if (str == "tightgenes")
        {
            return new Trait_tightgenes();
        }
        if (str == "starathlete")
        {
            return new Trait_starathlete();
        }

        if (str == "doomed")
        {
            return new Trait_doomed();
        }
        if (str == "gunrunner")
        {
            return new Trait_gunrunner();
        }
        if (str == "weak")
        {
            return new Trait_weak();
        }

        if (str == "sturdy")
        {
            return new Trait_sturdy();
        }
        if (str == "ff")
        {
            return new Trait_firefighter();
        }
        if (str == "invisible")
        {
            return new Trait_invisibleman();
        }
        if (str == "explodes")
        {
            return new Trait_explodes();
        }
        if (str == "technicallyblind")
        {
            return new Trait_TechnicallyBlind();
        }
        if (str == "diplomat")
        {
            return new Trait_diplomat();
        }
        if (str == "arsonist")
        {
            return new Trait_Arsonist();
        }
        if (str == "tactician")
        {
            return new Trait_Tactician();
        }
        if (str == "medic")
        {
            return new Trait_medic();
        }
        if (str == "coldrice")
        {
            return new Trait_coldrice();
        }
        if (str == "glutton")
        {
            return new trait_glutton();
        }
        if (str == "ninja")
        {
            return new trait_ninja();
        }
        if (str == "inspire")
        {
            return new Trait_inspires();
        }
        if (str == "radioactive")
        {
            return new Trait_radioactive();
        }
        // t is never assigned before this point, so reaching here means the id matched nothing. It
        // is logged and null is returned.
        if (t == null)
        {
            Debug.Log(str);
        }
        return t;
    }
	
    /// <summary>
    /// Maps a map id to a PlanetMap subclass with early returns. Some ids also exist in
    /// generateLevelByString but build different classes there: "sakari_colonya" gives
    /// Sakari_coloyA here and sakaricolonya there. The two factories are therefore not
    /// interchangeable.
    /// </summary>
    public static PlanetMap generatePlanetLevelByString(string str)
    {
        if (str == "sakari_colonya")
        {
            return new Sakari_coloyA();
        }
        if (str == "sakari_colonyb")
        {
            return new Sakari_colonyB();
        }
        if (str == "homebase")
        {
            return new HomeBase();
        }
        if (str == "sakari_plains")
        {
            return new Sakari_plains();
        }
        if (str == "xiwang_hills")
        {
            return new Xiwang_overworld();
        }
        if (str == "xiwang_underground")
        {
            return new Xiwang_undergound();
        }
        if (str == "xiwang_caves")
        {
            return new Xiwang_Caves();
        }
        if (str == "tutorialLevel")
        {
            // Several ids do not match their class name: "tutorialLevel" gives Trenzalore,
            // "finale" gives Zoo_end and "pixcoin" gives Robar. The strings, not the class names,
            // are what the data must use.
            return new Trenzalore();
        }
        if (str == "asteroidOne")
        {
            return new asteroid_1();
        }
        if (str == "humanderelict1")
        {
            return new derelict_1();
        }
        if (str == "cylus_hills")
        {
            return new Cylus_hills();
        }
        if (str == "cylus_temple")
        {
            return new Cylus_temple();
        }
        if (str == "zephyr")
        {
            return new Zephyr_colony();
        }
        if (str == "asteroidTwo")
        {
            return new asteroid_2();
        }
        if (str == "ghfi_city")
        {
            return new Ghfi_city();
        }
        if (str == "ghfi_valley")
        {
            return new Ghfi_valley();
        }
        if (str == "station_yunqi")
        {
            return new station_yunqi();
        }
        if (str == "station_cyla")
        {
            return new station_cyla();
        }
        if (str == "station_eshk")
        {
            return new station_eshk();
        }
        if (str == "station_anoa")
        {
            return new station_anoa();
        }
        if (str == "herafor")
        {
            return new Herafor();
        }
        if (str == "ghfi_caves")
        {
            return new Ghfi_cave();
        }
        if (str == "ghfi_factory")
        {
            return new Ghfi_factory();
        }
        if (str == "asteroidThree")
        {
            return new asteroid_3();
        }
        if (str == "asteroidFour")
        {
            return new asteroid_4();
        }
        if (str == "station_ongmon")
        {
            return new station_ongmon();
        }
        if (str == "station_paren")
        {
            return new station_paren();
        }
        if (str == "kuten")
        {
            return new Kuten();
        }
        if (str == "wiegre")
        {
            return new station_wiegre();
        }
        if (str == "oloke_city")
        {
            return new Oloke_City();
        }
        if (str == "sakari_home")
        {
            return new Sakari_Home();
        }
        if (str == "sakari_home2")
        {
            return new Sakari_home2();
        }
        if (str == "oloke_jungle")
        {
            return new Oloke_Jungle();
        }
        if (str == "aibit_main")
        {
            return new Aibit_caverns();
        }
        if (str == "aibit_nest")
        {
            return new Aibit_Nest();
        }
        if (str == "station_delna")
        {
            return new station_delna();
        }
        if (str == "gadaad")
        {
            return new Gadaad_Facility();
        }
        if (str == "station_casino")
        {
            return new station_casino();
        }
        if (str == "newterra_village")
        {
            return new Newterra_village();
        }
        if (str == "newterra_hermit")
        {
            return new Newterra_hermit();
        }
        if (str == "horizon")
        {
            return new Horizon();
        }
        if (str == "eshou")
        {
            return new Eshou();
        }
        if (str == "asteroidFive")
        {
            return new asteroid_5();
        }
        if (str == "brand_settlement")
        {
            return new Brand_settlement();
        }
        if (str == "brand_field")
        {
            return new Brand_field();
        }
        if (str == "brand_warehouse")
        {
            return new Brand_warehouse();
        }
        if (str == "stadam")
        {
            return new Stadam();
        }
        if (str == "ulu")
        {
            return new Ulu();
        }
        if (str == "tsaaraa")
        {
            return new Tsaaraa();
        }
        if (str == "ott_facility")
        {
            return new ott_hideout();
        }
        if (str == "ott_cave")
        {
            return new ott_cave();
        }
        if (str == "ott_trenches")
        {
            return new ott_trenches();
        }
        if (str == "asteroidSix")
        {
            return new asteroid_6();
        }
        if (str == "ark1")
        {
            return new ark1();
        }
        if (str == "ayudar")
        {
            return new ayudar();
        }
        if (str == "finale")
        {
            return new Zoo_end();
        }
        if (str == "zoo")
        {
            return new Zoo_zoo();
        }
        if (str == "humanderelict2")
        {
            return new derelict_2();
        }
        if (str == "kibou")
        {
            return new Kibou();
        }
        if (str == "pixcoin")
        {
            return new Robar();
        }
        if (str == "reekompensa")
        {
            return new Reekompensa();
        }
        if (str == "bashienmeteor")
        {
            return new BashienMeteor();
        }
        if (str == "pirate_1")
        {
            return new Pirate_One();
        }
        if (str == "pirate_2")
        {
            return new Pirate_Two();
        }
        if (str == "pirateice_1")
        {
            return new Pirateice_one();
        }
        if (str == "pirateice_2")
        {
            return new Pirateice_two();
        }
        if (str == "tayoalli")
        {
            return new Tayoalli();
        }
        
        // Only unmatched ids reach this point. They are logged, and null is returned to the
        // caller.
        Debug.Log(str);
        return null;
    }
    /// <summary>
    /// Fills the pool used by generateCompletelyRandomItem. Each entry is one equally likely pick,
    /// so the 50 entries each have a 2 percent chance, and listing an id twice would double its
    /// odds. Every entry must be an id GenerateInventoryItemByString recognises.
    /// </summary>
    private static void generateItemList()
    {
        items = new List<string>();
        items.Add("inventory_station_tactical_huaman_two");
        items.Add("inventory_station_scanner_huaman_two");
        items.Add("inventory_station_navigation_huaman_two");
        items.Add("inventory_station_engineering_huaman_two");

        items.Add("inventory_particle_one");
        items.Add("inventory_missile_one");
        items.Add("inventory_projectile_one");
        items.Add("inventory_station_tactical_huaman_one");
        items.Add("inventory_station_scanner_huaman_one");
        items.Add("inventory_station_navigation_huaman_one");
        items.Add("inventory_station_engineering_huaman_one");


        items.Add("inventory_station_food_huaman_two");
        items.Add("inventory_station_sleep_huaman_two");
        items.Add("inventory_station_entertainment_huaman_two");

        items.Add("inventory_armor_spacesuit_chestpeice");
        items.Add("inventory_armor_spacesuit_helmet");
        items.Add("inventory_armor_spacesuit_leggings");

        items.Add("inventory_station_food_huaman_one");
        items.Add("inventory_station_sleep_huaman_one");
        items.Add("inventory_station_entertainment_huaman_one");

        items.Add("inventory_armor_plainred_chestpeicetee");
        items.Add("inventory_armor_plainblue_chestpeicetee");
        items.Add("inventory_armor_plaingreen_chestpeicetee");

        items.Add("inventory_armor_plainblack_leggings");
        items.Add("inventory_armor_plainblue_leggings");
        items.Add("inventory_armor_plainbrown_leggings");
        items.Add("inventory_armor_plaingray_leggings");

        items.Add("inventory_armor_standardarmor_chestpeice");
        items.Add("inventory_armor_standardarmor_helmet");
        items.Add("inventory_armor_standardarmor_leggings");

        items.Add("inventory_station_medical_huaman_one");
        items.Add("inventory_station_medical_huaman_two");

        items.Add("healthpack");
        items.Add("armorplates");

        items.Add("inventory_armor_eyepatch_helmet");
        items.Add("inventory_armor_redbandana_helmet");
        items.Add("INV_key_dynamite");

        items.Add("inventory_armor_wildarmor_chestpeice");
        items.Add("inventory_armor_wildarmor_helmet");
        items.Add("inventory_armor_wildarmor_leggings");
        items.Add("inventory_emp_one");
        items.Add("inventory_projectile_two");
        items.Add("inventory_ewar_one");
        items.Add("inventory_armor_piratecoat_chestpeice");
        items.Add("inventory_gem");
        items.Add("inventory_armor_hazmat_leggings");
        items.Add("inventory_armor_blueshorts_leggings");

        items.Add("inventory_projectile_anoa");
        items.Add("inventory_missile_kaidun");
        items.Add("inventory_armor_spelunky_helmet");

        

    }
	
    /// <summary>
    /// Picks one id from the pool and builds it as an inventory item, filling the pool on first
    /// use.
    /// </summary>
    public static CRInventoryItem generateCompletelyRandomItem()
    {
        if (items == null)
        {
            generateItemList();

        }
        // Integer Range excludes its upper bound, so with 50 entries ri runs from 0 to 49 and
        // always indexes inside the list.
        int ri = UnityEngine.Random.Range(0, items.Count);

        CRInventoryItem c = GenerateInventoryItemByString(items[ri]);
        // The built item gets updateStacks(0) before it is returned. GenerateInventoryItemByString
        // already calls this on some of its paths but not on its early returns.
        c.updateStacks(0);
        return c;
    }
	 /// <summary>
	 /// Builds a player gun from its id string. The weapon list is tried first, and on a miss a
	 /// hard-coded map of classes is used. Unlike most factories here, an id matching neither is
	 /// returned as null without being logged.
	 /// </summary>
	 public static PlayerGun generatePlayerGunByInt(string i)
	 {
        LoadWeaponList();
        // Player weapons are item elements under WEAPONS in Weapons.xml. ShipWeapons.xml uses the
        // same path shape, but it is held in a separate document.
        string commandstring = "//WEAPONS/item[@id='" + i + "']";
        if (weaponList == null)
        {
            Debug.Log("WTF");
        }
        XmlNode item = weaponList.SelectSingleNode(commandstring);
        if (item != null && item.ChildNodes != null && item.ChildNodes.Count > 0)
        {
            return GenerateWeaponFromNode(item, i);
        }
        if (i == "gun_needlepistol")
        {
            return new NeedlePistol();
        }
        if (i == "gun_needlerifle")
        {
            return new NeedleRifle();
        }
        if (i == "gun_shotgun")
        {
            return new Shotgun();
        }
        if (i == "gun_handgun")
        {
            return new HandGun();
        }
        if (i == "gun_googun")
        {
            return new GooGun();
        }
        if (i == "gun_riotshield")
        {
            return new RiotShield();
        }
        if (i == "gun_oldlasgun")
        {
            return new OldLasGun();
        }
        if (i == "gun_spear")
        {
            return new Spear();
        }
        if (i == "gun_laspistol")
        {
            return new LasPistol();
        }
        if (i == "gun_knife")
        {
            return new Knife();
        }
        if (i == "gun_sniper")
        {
            return new SniperRifle();
        }
        if (i == "gun_larifle")
        {
            return new LeverActionRifle();
        }
        if (i == "gun_ar15")
        {
            return new Ar15();
        }
        if (i == "gun_shrapgun")
        {
            return new ShrapGun();
        }
        if (i == "gun_flamethrower")
        {
            return new Flamethrower();
        }
        if (i == "gun_rocketlauncher")
        {
            return new RocketLauncher();
        }
        if (i == "gun_krill")
        {
            return new Krill();
        }
        if (i == "gun_conthrow")
        {
            return new Conthrow();
        }
        if (i == "gun_gameboy")
        {
            return new GBgun();
        }
        if (i == "gun_sword")
        {
            return new Sword();
        }
        if (i == "gun_bow")
        {
            return new GUNbow();
        }
        if (i == "gun_handcannon")
        {
            return new HandCannon();
        }
        if (i == "gun_boltgun")
        {
            return new BoltGun();
        }
        if (i == "gun_longgun")
        {
            return new LongGun();
        }
        if (i == "gun_prod")
        {
            return new Prod();
        }
        if (i == "gun_tnt")
        {
            return new Tnt();
        }
        if (i == "gun_dart")
        {
            return new Dart();
        }

        if (i == "gun_flgun")
        {
            return new FlashlightGun();
        }
        if (i == "gun_flgun")
        {
            return new FlashlightGun();
        }
        if (i == "smallbite")
        {
            return new SmallBite();
        }
        if (i == "snakebite")
        {
            return new SnakeBite();
        }
        if (i == "snakebite")
        {
            return new SnakeBite();
        }
        if (i == "minibuster")
        {
            return new MinorBuster();
        }
        if (i == "pusha")
        {
            return new Pusha();
        }
        if (i == "pusha")
        {
            return new Pusha();
        }
        if (i == "exploder")
        {
            return new Exploder();
        }
        return null;
    }


    /// <summary>
    /// Maps an armor id to a CrewArmor subclass and lowers its armorValue by mod. For example, an
    /// armorValue of 5 with mod 2 gives 3, and a negative mod raises it. GetCrewmanFromNode passes
    /// 0 for its random helmet.
    /// </summary>
    public static CrewArmor generateArmorByString(string str, int mod)
    {
        CrewArmor a = null;
        if (str == "armor_spacesuit_chestpeice")
        {
            a = new ARMORspacesuit_chest();
        }
        else
        if (str == "armor_spacesuit_leggings")
        {
            a = new ARMORspacesuit_legs();
        }
        else
        if (str == "armor_spacesuit_helmet")
        {
            a = new ARMORspacesuit_helmet();
        }
        else
        if (str == "armor_plainblue_leggings")
        {
            a = new ARMORplainblue_legs();
        }

        else
        if (str == "armor_plainblack_leggings")
        {
            a = new ARMORplainblack_legs();
        }
        else
        if (str == "armor_plainbrown_leggings")
        {
            a = new ARMORplainbrown_legs();
        }
        else
        if (str == "armor_plaingray_leggings")
        {
            a = new ARMORplaingray_legs();
        }
        else

        if (str == "armor_plainblue_chestpeicetee")
        {
            a = new ARMORplainblue_chesttee();
        }
        else
        if (str == "armor_plainred_chestpeicetee")
        {
            a = new ARMORplainred_chesttee();
        }

        else

        if (str == "armor_plaingreen_chestpeicetee")
        {
            a = new ARMORplaingreen_chesttee();
        }
        else

        if (str == "armor_standardarmor_chestpeice")
        {
            a = new ARMORstandardarmor_chest();
        }
        else
        if (str == "armor_standardarmor_leggings")
        {
            a = new ARMORstandardarmor_legs();
        }
        else

        if (str == "armor_standardarmor_helmet")
        {
            a = new ARMORstandardarmor_helmet();
        }
        else
        if (str == "armor_eyepatch_helmet")
        {
            a = new ARMORblackpatch_helmet();
        }

        else
        if (str == "armor_redbandana_helmet")
        {
            a = new ARMORredbandana_helmet();
        }

        else if (str == "armor_wildarmor_chestpeice")
        {
            a = new ARMORwildarmor_chest();
        }
        else
        if (str == "armor_wildarmor_leggings")
        {
            a = new ARMORwildarmor_legs();
        }
        else

        if (str == "armor_wildarmor_helmet")
        {
            a = new ARMORwildarmor_helmet();
        }

        else if (str == "armor_piratecoat_chestpeice")
        {
            a = new ARMORpiratecoat_chest();
        }
        else if (str == "armor_hazmat_leggings")
        {
            a = new ARMORhazmat_legs();
        }
        else

        if (str == "armor_hazmat_leggings")
        {
            a = new ARMORhazmat_legs();
        }
        else

        if (str == "armor_hazmat_helmet")
        {
            a = new AMORhazmat_helmet();
        }


        else if (str == "armor_hazmat_chestpeice")
        {
            a = new ARMORhazmat_chest();
        }
        else if (str == "armor_blueshorts_leggings")
        {
            a = new ARMORblueshorts_legs();
        }
        else

        if (str == "armor_spelunky_helmet")
        {
            a = new ARMORspelunky_hat();
        }
        else

        if (str == "armor_tau_helmet")
        {
            a = new ARMORtau_helmet();
        }


        else if (str == "armor_tau_leggings")
        {
            a = new ARMORtau_legs();
        }
        else if (str == "armor_tau_chestpeice")
        {
            a = new ARMORtau_chest();
        }
        else
        if (str == "armor_tribal_helmet")
        {
            a = new ARMORtribal_helmet();
        }

        else

        if (str == "armor_tribal_leggings")
        {
            a = new ARMORtribal_legs();
        }


        else if (str == "armor_tribal_chestpeice")
        {
            a = new ARMORtribal_chest();
        }
        else if (str == "armor_holy_helmet")
        {
            a = new ARMORholy_helmet();
        }
        else

        if (str == "armor_holy_chestpeice")
        {
            a = new ARMORholy_chest();
        }
        else

        if (str == "armor_holy_leggings")
        {
            a = new ARMORholy_legs();
        }
        else

        if (str == "armor_scanner_helmet")
        {
            // From here on, matching branches return the new armor immediately instead of
            // assigning a. They leave the method before the offset step at the end.
            return new ARMORscanner_head();
        }

        else

        if (str == "armor_powerarmor_chestpeice")
        {
            return new ARMORpowerarmor_chest();
        }
        else
        if (str == "armor_klaatu_helmet")
        {
            return new ARMORklaatu_helmet();
        }
        else
        if (str == "armor_klaatu_chestpeice")
        {
            return new ARMORklaatu_chest();
        }
        else
        if (str == "armor_klaatu_leggings")
        {
            return new ARMORklaatu_legs();
        }
        else
        if (str == "armor_mechsuit_chestpeice")
        {
            return new ARMORmechsuit();
        }
        else
        if (str == "armor_freeze_helmet")
        {
            return new ARMORfreeze_helmet();
        }
        else
        if (str == "armor_freeze_chestpeice")
        {
            return new ARMORfreeze_chest();
        }
        else
        if (str == "armor_freeze_leggings")
        {
            return new ARMORfreeze_legs();
        }
        else
        if (str == "armor_bow_helmet")
        {
            return new ARMORbow();
        }
        else
        if (str == "armor_zero_helmet")
        {
            return new ARMORzerohelmet();
        }
        else
        if (str == "armor_bounty_chestpeice")
        {
            return new ARMORbounty_chest();
        }
        else
        if (str == "armor_bounty_leggings")
        {
            return new ARMORbounty_legs();
        }
        else
        if (str == "armor_bounty_helmet")
        {
            return new ARMORbounty_helmet();
        }

        //offset
        if (a != null)
        {
             // Only armor assigned to a in the chain above reaches this subtraction.
             a.armorValue -= mod;
        }
        else
        {
            // An id matching no branch is logged, and the null in a is returned.
            Debug.Log(str);
        }
        return a;
    }
	/// <summary>
	/// Loads Items.xml into itemList on first call and does nothing afterwards. The other Load
	/// methods follow the same pattern for their own files.
	/// </summary>
	private static void LoadItemList()
    {
        if (itemList == null)
        {
            // The field is assigned before Load runs. If Load throws, for example because the file
            // is missing, the empty document stays cached: later calls skip loading and every
            // lookup against it finds nothing rather than retrying.
            itemList = new XmlDocument();
            itemList.Load(itempath+"Items.xml");
        }
    }

    private static void LoadWeaponList()
    {
        if (weaponList == null)
        {
            weaponList = new XmlDocument();
            weaponList.Load(weaponpath + "Weapons.xml");
        }
    }

    
    /// <summary>
    /// Caches Enemies.xml for GenerateEnemyFromString. The path is enemypath followed by the fixed
    /// file name.
    /// </summary>
    private static void LoadEnemyList()
    {
        if (enemyList == null)
        {
            enemyList = new XmlDocument();
            enemyList.Load(enemypath + "Enemies.xml");
        }
    }
    
	
	 /// <summary>
	 /// Caches Traits.xml for GenerateTraitFromString. Until it loads successfully, trait lookups
	 /// fall through to the hard-coded classes.
	 /// </summary>
	 private static void LoadTraitsList()
    {
        if (traitList == null)
        {
            traitList = new XmlDocument();
            traitList.Load(traitspath + "Traits.xml");
        }
    }
	
     /// <summary>
     /// Caches Ships.xml for GetShipByString, which has no fallback. Without this file, every ship
     /// id gives null.
     /// </summary>
     private static void LoadShipList()
    {
        if (shipList == null)
        {
            shipList = new XmlDocument();
            shipList.Load(shippath + "Ships.xml");
        }
    }

    /// <summary>
    /// Caches ShipWeapons.xml for generateShipGunByString. Its elements use the same WEAPONS/item
    /// shape as the player weapon file.
    /// </summary>
    private static void LoadShipWeaponList()
    {
        if (shipWeaponList == null)
        {
            shipWeaponList = new XmlDocument();
            shipWeaponList.Load(shipweaponpath + "ShipWeapons.xml");
        }
    }
	/// <summary>
	/// Maps a drop id to a DroppableItem with no XML involved. The first part is an else-if chain
	/// assigning d, and the rest return directly. An unmatched id reaches the end with d still null
	/// and is returned as null without a log.
	/// </summary>
	public static DroppableItem generateDropItemByString(string str)
	{
        DroppableItem d = null;
        if (str == "interscalteno1")
        {
            d = new interscalteno1();
        }
        else
        if (str == "coin")
        {
            d = new Coin();
        }
        else
        if (str == "drop_redtee")
        {
            d = new DROPredtee();
        }
        else
        if (str == "drop_standardarmor_head")
        {
            d = new DROPhelmet_standardarmor();
        }
        else
        if (str == "drop_standardarmor_legs")
        {
            d = new DROPpants_standardarmor();
        }

        else

        if (str == "drop_scan")
        {
            d = new DROPhumanscan();
        }
        else
        if (str == "drop_nav")
        {
            d = new DROPhumannav();
        }
        else
        if (str == "drop_repplates")
        {
            d = new DROPrepairplate();
        }
        else

        if (str == "drop_eng")
        {
            d = new DROPhumaneng();
        }
        else
        if (str == "drop_stove")
        {
            d = new DROPstove();
        }
        else

        if (str == "drop_dynamite")
        {
            d = new DROPkeydynamite();
        }


        else

        if (str == "ammo")
        {
            d = new ammo();
        }


        else

        if (str == "drop_standardarmor_chest")
        {
            d = new DROPchest_standardarmor();
        }

        else
        if (str == "drop_wildarmor_head")
        {
            d = new DROPhelmet_wildarmor();
        }

        else if (str == "drop_wildarmor_chest")
        {
            d = new DROPchest_wildarmor();
        }
        else
        if (str == "drop_wildarmor_legs")
        {
            d = new DROPpants_wildarmor();
        }

        else

        if (str == "drop_spacesuit_head")
        {
            d = new DROPhelmet_spacesuit();
        }

        else if (str == "drop_spacesuit_chest")
        {
            d = new DROPchestpeice_spacesuit();
        }
        else
        if (str == "drop_spacesuit_legs")
        {
            d = new DROPpants_spacesuit();
        }

        else
        if (str == "healthpack")
        {
            d = new healthPack();
        }
        else
        if (str == "drop_skkey")
        {
            d = new DROPkey_sakari();
        }



        else
        if (str == "drop_needlepistol")
        {
            d = new DROPneedlePistol();
        }


        else

        if (str == "drop_tau_chest")
        {
            d = new DROPchest_tau();
        }

        else
        if (str == "drop_tau_head")
        {
            d = new DROPhelmet_tau();
        }
        else
        if (str == "drop_tau_legs")
        {
            d = new DROPpants_tau();
        }
        else
        if (str == "xiwang_note")
        {
            d = new drop_xiwang_finalNote();
        }

        else
        if (str == "drop_riotshield")
        {
            d = new DROPshield();
        }

        else
        if (str == "drop_googun")
        {
            d = new DROPgoogun();
        }

        else
        if (str == "drop_oldlas")
        {
            d = new DROPoldlas();
        }

        else
        if (str == "drop_hazmat_legs")
        {
            d = new DROPpants_hazmat();
        }
        else if (str == "drop_hazmat_chest")
        {
            d = new DROPchest_hazmat();
        }
        else if (str == "drop_hazmat_helmet")
        {
            d = new DROPhelmet_hazmat();
        }
        else if (str == "dropitem_oloke")
        {
            d = new DROPkey_oloke();
        }
        else
        if (str == "drop_tribal_chest")
        {
            // From here the branches return at once. Since every id above is distinct, an id
            // matched in the chain already has d set, and none of the following ifs can match it.
            return new DROPchest_tribal();
        }
        if (str == "drop_tribal_legs")
        {
            return new DROPlegs_tribal();
        }
        if (str == "drop_tribal_head")
        {
            return new DROPhelmet_tribal();
        }
        if (str == "drop_spear")
        {
            return new DROPspear();
        }

        if (str == "drop_lasp")
        {
            return new DROPlaserpistol();
        }
        if (str == "drop_wd")
        {
            return new DROPworrydoll();
        }
        if (str == "drop_holyhead")
        {
            return new DROPhelmet_holy();
        }
        if (str == "drop_holylegs")
        {
            return new DROPlegs_holy();
        }
        if (str == "drop_holychest")
        {
            return new DROPchest_holy();
        }
        if (str == "drop_hp20")
        {
            return new DROPhp20();
        }
        if (str == "drop_skull")
        {
            return new DROPskull();
        }
        if (str == "drop_bo")
        {
            return new DROPbo();

        }
        if (str == "drop_shield")
        {
            return new DROPshield1();
        }
        if (str == "drop_sniper")
        {
            return new DROPsniperRifle();
        }
        if (str == "drop_larifle")
        {
            return new DROPlarifle();
        }
        if (str == "drop_scanarmor")
        {
            return new DROPscanarm();
        }
        if (str == "drop_ar15")
        {
            return new DROPar15();
        }
        if (str == "drop_powerarmor")
        {
            return new DROParmor_powerarmor();
        }
        if (str == "drop_shrapgun")
        {
            return new DROPshrapgun();
        }
        if (str == "drop_brain")
        {
            return new DROPbrain();
        }
        // The brand key drops only when the planet zone level for "Horizon" is at least 2. Below
        // that, the id falls through and the method returns null.
        if (str == "drop_brandkey" && StatsAndModiferManager.getPlanetZoneLevel("Horizon") >= 2)
        {
            return new DROPkey_brand();
        }
        if (str == "drop_flamethrower")
        {
            return new DROPflamethrower();
        }
        if (str == "drop_klaatulegs")
        {
            return new DROPpants_klaatu();
        }
        if (str == "drop_klaatuchest")
        {
            return new DROPchest_klaatu();
        }
        if (str == "drop_klaatuhelmet")
        {
            return new DROPhelmet_klaatu();
        }
        if (str == "drop_charm")
        {
            return new DROPcharm();
        }
        if (str == "drop_floppy")
        {
            return new DROPfloppy();
        }
        if (str == "drop_dogtreat")
        {
            return new DROPdogtreat();
        }
        if (str == "drop_rocketlauncher")
        {
            return new DROProcketlauncher();
        }
        if (str == "drop_mechsuit")
        {
            return new DROPmechsuit();
        }
        if (str == "dropitem_ottkey")
        {
            return new DROPottcard();
        }
        if (str == "dropitem_cassette")
        {
            return new DROPcassette();
        }

        if (str == "drop_freezechest")
        {
            return new DROPfreeze_chest();
        }
        if (str == "drop_freeze_legs")
        {
            return new DROPlegs_freeze();
        }
        if (str == "drop_freeze_helmet")
        {
            return new DROPhelmet_freeze();
        }
        if (str == "drop_zapzat")
        {
            return new DROPzapzat();
        }
        if (str == "drop_krill")
        {
            return new DROPkrill();
        }
        if (str == "drop_ticket")
        {
            return new DropTicket();
        }
        if (str == "drop_pin")
        {
            return new Droppin();
        }
        if (str == "drop_hp50")
        {
            return new DROPhp50();
        }
        if (str == "drop_healthpack20")
        {
            return new DROPhealthpack20();
        }
        if (str == "drop_wanted")
        {
            return new DROPwanted();
        }
        if (str == "drop_paper")
        {
            return new DROPpaper();
        }
        if (str == "drop_gameboy")
        {
            return new DROPgameboy();
        }
        if (str == "drop_sword")
        {
            return new DROPsword();
        }
        if (str == "drop_zero")
        {
            return new DROPzero();
        }
        if (str == "drop_archer")
        {
            return new DROPgunbow();
        }
        if (str == "drop_penny")
        {
            return new drop_penny();
        }
        if (str == "drop_mask")
        {
            return new DROPmask();
        }
        if (str == "drop_comic")
        {
            return new DROPComic();
        }
        if (str == "drop_bhkey")
        {
            return new DROPreekompensa();
        }
        if (str == "drop_handcannon")
        {
            return new DROPbountygun();
        }
        if (str == "drop_bounty_head")
        {
            return new DROPbountyhead();
        }
        if (str == "drop_bounty_legs")
        {
            return new DROPbountylegs();
        }
        if (str == "drop_bounty_chest")
        {
            return new DROPbountychest();
        }
        if (str == "drop_boltgun")
        {
            return new DROPboltgun();
        }
        return d;
    }

	/// <summary>
	/// Caches Races.xml for GetCrewmanByString, using the same assign-then-load order as the other
	/// lists.
	/// </summary>
	private static void LoadRaceList()
    {
        if (races == null)
        {
            races = new XmlDocument();
            races.Load(racespath + "Races.xml");
        }
    }
    /// <summary>
    /// Looks a ship up by id in the ship list and builds it with GetShipFromNode. There is no
    /// hard-coded fallback: a miss logs the id and returns null.
    /// </summary>
    public static Ship GetShipByString(String str)
    {
        LoadShipList();
        // The id is spliced into the XPath between single quotes, so an id containing a quote
        // makes SelectSingleNode throw instead of returning null.
        string commandstring = "//SHIPS/ship[@id='" + str + "']";
        XmlNode item = shipList.SelectSingleNode(commandstring);
        if (item != null && item.ChildNodes != null && item.ChildNodes.Count > 0)
        {
            return GetShipFromNode(item, str);
        }
        Debug.Log("got it from data " + str);

        return null;
    }
    /// <summary>
    /// Reads a ship element's children into locals, then configures a new Ship: appearance, base
    /// stats, scan and scan-screen data, destruction graphics and engine effects. Unlike the other
    /// node parsers, it writes saveName onto the ship before parsing.
    /// </summary>
    public static Ship GetShipFromNode(XmlNode enemyData, string str)
    {
        Ship s = new Ship();
        s.shipSaveName = str;
        // Text settings default to empty strings, not null, so a missing element passes "" on to
        // SetupShipAppearance and the ship fields. Only secondaryColor stays null when absent.
        string shipName = "";
        string unknons = "";
        string tileSet = "";
        string folder = "";
        string map = "";
        string spriteString = "";
        string iconString = "";
        string detailString = "";
        string outlineString = "";
        string descriptionString = "";
        string statString = "";
        string secondaryColor = null;
        float shields = 0;
        float armor = 0;

        int oxy = 0;
        int energy = 0;

        float adjX = 0;
        float speed = 0;

        int slots = 0;
        int carg = 0;
        int size = 0;
        float ST = 0;
        int cost = 0;
        int debrisAmount = 0;
        List<string> destGfx = new List<string>();
        List<UnityEngine.Vector2> destPos = new List<UnityEngine.Vector2>();

        Vector2 spritePosContainer = UnityEngine.Vector2.zero;

        List<ShipEngineEffect> gameobs = new List<ShipEngineEffect>();
        for (int i = 0; i < enemyData.ChildNodes.Count; i++)
        {


            if (enemyData.ChildNodes[i].Name == "name")
            {
                shipName = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "unknown")
            {
                unknons = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "description")
            {
                descriptionString = (enemyData.ChildNodes[i].InnerText);
            }
            // "addx" is copied to the ship's addX unchanged. It is separate from the spritepos
            // offset that engines use.
            if (enemyData.ChildNodes[i].Name == "addx")
            {
                adjX = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "accuracy")
            {
                float acc = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "sprite")
            {
                spriteString = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "tileset")
            {
                tileSet = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "folder")
            {
                folder = enemyData.ChildNodes[i].InnerText;
            }

            if (enemyData.ChildNodes[i].Name == "map")
            {
                map = (enemyData.ChildNodes[i].InnerText);
            }
            // "spritepos" is "x,y". Engine elements read this value at the moment they are parsed,
            // so it must come before any engine element in the XML. An engine listed earlier is
            // offset from (0, 0).
            if (enemyData.ChildNodes[i].Name == "spritepos")
            {
                string[] split = enemyData.ChildNodes[i].InnerText.Split(',');
                spritePosContainer.x = float.Parse(split[0], CultureInfo.InvariantCulture);
                spritePosContainer.y = float.Parse(split[1], CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "shields")
            {
                shields = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "armor")
            {
                armor = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);

            }
            // "energy", "oxy", "slots", "cargo", "size", "cost" and "debris" are parsed with
            // int.Parse, so a value such as "3.5" throws FormatException and aborts building this
            // ship.
            if (enemyData.ChildNodes[i].Name == "energy")
            {
                energy = int.Parse(enemyData.ChildNodes[i].InnerText);

            }
            if (enemyData.ChildNodes[i].Name == "oxy")
            {
                oxy = int.Parse(enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "speed")
            {
                speed = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }

            if (enemyData.ChildNodes[i].Name == "slots")
            {
                slots = int.Parse(enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "cargo")
            {
                carg = int.Parse(enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "size")
            {
                size = int.Parse(enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "scantime")
            {
                ST = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "outline")
            {
                outlineString = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "secondary")
            {
                secondaryColor = (enemyData.ChildNodes[i].InnerText);
            }

            if (enemyData.ChildNodes[i].Name == "detail")
            {
                detailString = (enemyData.ChildNodes[i].InnerText);
            }



            if (enemyData.ChildNodes[i].Name == "cost")
            {
                cost = int.Parse(enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "debris")
            {
                debrisAmount = int.Parse(enemyData.ChildNodes[i].InnerText);
            }
            // "destruction" is "graphic,x,y": "boom,10,-4" adds graphic "boom" at (10, -4). Each
            // element adds one pair, so the two lists stay the same length and are paired by index
            // below.
            if (enemyData.ChildNodes[i].Name == "destruction")
            {
                string[] split = enemyData.ChildNodes[i].InnerText.Split(',');
                Vector2 pos = UnityEngine.Vector2.zero;
                destGfx.Add(split[0]);
                pos[0] = float.Parse(split[1], CultureInfo.InvariantCulture);
                pos[1] = float.Parse(split[2], CultureInfo.InvariantCulture);
                destPos.Add(pos);
            }

            if (enemyData.ChildNodes[i].Name == "statstring")
            {
                statString = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "icon")
            {
                iconString = (enemyData.ChildNodes[i].InnerText);
            }
            // Each engine element becomes one ShipEngineEffect. "esize" 1 makes it small and 2
            // medium, and any other value leaves the default size. Positions are relative to
            // spritepos: with spritepos "20,5" and enginex "-8", the engine's x is 12.
            if (enemyData.ChildNodes[i].Name == "engine")
            {
                ShipEngineEffect s1 = new ShipEngineEffect();
                foreach (XmlNode xn in enemyData.ChildNodes[i].ChildNodes)
                {
                    if (xn.Name == "esize")
                    {
                        if (xn.InnerText == "1")
                        {
                            s1.SetAsSmall();
                        }
                        else
                        if (xn.InnerText == "2")
                        {
                            s1.SetAsMedium();
                        }
                    }
                    else
                    if (xn.Name == "enginex")
                    {
                        s1.x = spritePosContainer.x + float.Parse(xn.InnerText, CultureInfo.InvariantCulture);
                    }
                    else
                    if (xn.Name == "enginey")
                    {
                        s1.y = spritePosContainer.y + float.Parse(xn.InnerText, CultureInfo.InvariantCulture);
                    }

                }
                gameobs.Add(s1);
            }



        }

        s.shipName = shipName;

        s.addX = adjX;
        // Appearance is set from tileset, folder, map and sprite before the base stats, then the
        // remaining fields are copied one by one.
        s.SetupShipAppearance(tileSet, folder, map, spriteString);
        s.setupBaseStats(shields, armor, energy, oxy, speed, slots);

        s.cargoPods = carg;
        s.size = size;
        s.scanTime = ST;
        // Scan time fills both the running value and its original, so the ship starts with a full
        // scan time.
        s.scanTImeOG = ST;


        s.setAdjustedBaseSpritePositionContainer(spritePosContainer.x, spritePosContainer.y);
        s.atlastString = tileSet;
        // The secondary color text, null when absent, is converted with the ship's own
        // GetColorByString.
        s.secondspriteColor = s.GetColorByString(secondaryColor);

        s.iconString = iconString;
        s.detailScanString = detailString;
        s.oulineScanString = outlineString;
        s.cost = cost;
        s.unknownName = unknons;
        s.debrisAmount = debrisAmount;
        for (int i = 0; i < destGfx.Count; i++)
        {
            s.addDestructionGraphic(destGfx[i], destPos[i]);
        }
        s.description = descriptionString;
        s.statstring = statString;
        // Engine effects are added to the ship's existing list, so they follow whatever the Ship
        // constructor already put there.
        for (int i = 0; i < gameobs.Count; i++)
        {
            s.engineeffects.Add(gameobs[i]);
        }
        return s;
    }
    /// <summary>
    /// Looks a race up by id and builds a random crewman of that race. There is no fallback: a
    /// missing or empty race element gives null.
    /// </summary>
    public static Crewmen GetCrewmanByString(string str)
    {
        LoadRaceList();

        string commandstring = "//RACES/race[@id='" + str + "']";
        XmlNode item = races.SelectSingleNode(commandstring);
        if (item != null && item.ChildNodes != null && item.ChildNodes.Count > 0)
        {
            return GetCrewmanFromNode(item);
        }
        return null;
    }
    /// <summary>
    /// Builds a crewman in two stages. First, the race's fixed traits are copied from the XML. Then
    /// the individual is randomised: gender, skin colour, body, name, ID, an optional helmet,
    /// starting health and an optional starting trait. Each call therefore returns a different
    /// person of the same race.
    /// </summary>
    public static Crewmen GetCrewmanFromNode(XmlNode enemyData)
    {
        Crewmen c = new Crewmen();
        string race = null;
        string skinColor = null;
        string sound = "";
        string grave = null;

        string faceString = null;
        List<string> clicks = new List<string>();

        bool usesblood = false;
        bool issingle = false;
        bool notair = false;
        bool noNeeds = false;
        bool isStatic = false;
        bool isSparks = false;
        bool noStation = false;
        bool nolevel = false;
        bool halffiredamage = false;
        bool doublefiredamage = false;
        bool nosrill = false;
        bool usescolordata = false;
        bool blinks = false;
        bool noguns = false;
        bool nocaptain = false;
        bool noarmor = false;
        float bore = 0f;
        float sl = 0f;

        float hunger = 0f;
        float runsp = 0f;
        int cost = 0;
        UnityEngine.Vector2 facePosition = UnityEngine.Vector2.zero;

        for (int i = 0; i < enemyData.ChildNodes.Count; i++)
        {
            if (enemyData.ChildNodes[i].Name == "name")
            {
                race = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "color")
            {
                skinColor = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "grave")
            {
                grave = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "sound")
            {
                sound = (enemyData.ChildNodes[i].InnerText);
            }



            if (enemyData.ChildNodes[i].Name == "face")
            {
                faceString = (enemyData.ChildNodes[i].InnerText);
            }
            // Only the first field is used as the base name, and the number of comma-separated
            // fields sets the count. "chirp,a,b" gives chirp1, chirp2 and chirp3. Several click
            // elements add to the same list.
            if (enemyData.ChildNodes[i].Name == "click")
            {
                string[] split = enemyData.ChildNodes[i].InnerText.Split(',');
                for (int s1 = 0; s1 < split.Length; s1++)
                {
                    clicks.Add(split[0] + (s1 + 1));
                }
            }




            if (enemyData.ChildNodes[i].Name == "blood")
            {
                usesblood = true;
            }

            if (enemyData.ChildNodes[i].Name == "usecolordata")
            {
                usescolordata = true;
            }

            if (enemyData.ChildNodes[i].Name == "nosrill")
            {
                nosrill = true;
            }
            if (enemyData.ChildNodes[i].Name == "noguns")
            {
                noguns = true;
            }
            if (enemyData.ChildNodes[i].Name == "nocaptain")
            {
                nocaptain = true;
            }


            if (enemyData.ChildNodes[i].Name == "single")
            {
                issingle = true;

            }
            if (enemyData.ChildNodes[i].Name == "noarmor")
            {
                noarmor = true;
            }

            if (enemyData.ChildNodes[i].Name == "statics")
            {
                isStatic = true;
            }
            if (enemyData.ChildNodes[i].Name == "noair")
            {

                notair = true;
            }

            if (enemyData.ChildNodes[i].Name == "noneeds")
            {
                noNeeds = true;
            }
            if (enemyData.ChildNodes[i].Name == "sparks")
            {

                isSparks = true;


            }
            if (enemyData.ChildNodes[i].Name == "nolevel")
            {

                nolevel = true;

            }
            if (enemyData.ChildNodes[i].Name == "blinks")
            {

                blinks = true;

            }
            if (enemyData.ChildNodes[i].Name == "sleep")
            {
                sl = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "hunger")
            {
                hunger = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);

            }
            if (enemyData.ChildNodes[i].Name == "bored")
            {
                bore = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "runspeed")
            {
                runsp = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "cost")
            {
                cost = int.Parse(enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "faceposition")
            {
                string[] split = enemyData.ChildNodes[i].InnerText.Split(',');
                facePosition.x = float.Parse(split[0], CultureInfo.InvariantCulture);
                facePosition.y = float.Parse(split[1], CultureInfo.InvariantCulture);

            }

        }

        // The node counts as invalid only when both name and color are missing. The Crewmen
        // already constructed is then discarded and null is returned.
        if (race == null && skinColor == null)
        {
            return null;
        }

        c.race = race;
        c.skinColor = skinColor;
        c.sound = sound;
        c.faceString = faceString;
        c.graveString = grave;

        // The race's click list replaces the crewman's default only when at least one click was
        // read. Otherwise the default from Crewmen is kept.
        if (clicks.Count > 0)
        {
            c.clickSound = clicks;
        }

        c.usesBlood = usesblood;
        c.isSingleSprite = issingle;
        c.noAir = notair;
        c.pauseNeeds = noNeeds;
        c.statics = isStatic;
        c.sparks = isSparks;
        c.halfFireDamage = halffiredamage;
        c.doubleFireDamage = doublefiredamage;
        c.nosrill = nosrill;
        c.noStationUse = noStation;
        c.useColorData = usescolordata;
        c.blinks = blinks;
        // These elements can only take abilities away. Their absence leaves whatever Crewmen
        // allows by default.
        if (noarmor)
        {
            c.canEquipArmor = false;
        }
        if (noguns)
        {
            c.canEquipGuns = false;
        }

        if (nocaptain)
        {
            c.canBeCaptain = false;
        }
        if (nolevel)
        {
            c.canLevelUp = false;
        }


        // Hunger, sleep and boredom each set the remembered original and the current value to the
        // same number, so a new crewman starts at the race's base levels.
        c.hungerOrig = hunger;
        c.SetHunger(hunger);
        c.sleepOrig = sl;
        c.SetSleep(sl);
        c.boredOrig = bore;

        c.SetBored(bore);
        c.runSpeed = runsp;

        c.cost = cost;
        c.facePosition = facePosition;


        // generated

        c.SetupExtraesponsesByRace();
        // c1 refers to the same object as c, so every randomisation below changes the crewman that
        // is returned.
        Crewmen c1 = c;
        CrewGenerator.setRandomGender(c1);
        CrewGenerator.setRandomSkinColor(c1);
        CrewGenerator.createRandomBody(c1);
        CrewGenerator.GiveNPCNameBYRace(c1);
        CrewGenerator.generateID(c1);
        // An empty string from the roll means no helmet. Any other id is built with an armor
        // offset of 0.
        string st = CrewGenerator.rollForRandomHelmet();
        if (st != "")
        {
            c1.swapHelmet(generateArmorByString(st, 0));
        }

        // Health ignores the race data. It is 30 plus an integer from 0 to 14 (the upper bound is
        // excluded), so every new crewman starts with 30 to 44 hp, original and current alike.
        int baseHP = 30;
        int ii = UnityEngine.Random.Range(0, 15);

        baseHP += ii;
        c1.SetHpOriginal(baseHP);
        c1.setHealth(baseHP);

        // The random starting trait may be null, in which case the crewman has no starting trait.
        Trait t2 = CrewGenerator.getRandomStartTrait();
        if (t2 != null)
        {
            c1.addTrait(t2);
        }
        // The hover text is the first and last name. It can only be built here because
        // GiveNPCNameBYRace has already run.
        c1.hoverInfo = c1.firstName + " " + c1.lastName;
        return c;
    }

    /// <summary>
    /// Builds a ShipGun from a ship weapon element. Core stats go through SetupShipGun in one call,
    /// and the remaining fields are assigned afterwards. A nested condition element becomes a
    /// ShipConditions, and an "fx" element produces a separate effect object.
    /// </summary>
    public static ShipGun GenerateShipGunFromNode(XmlNode enemyData, string str)
    {
        ShipGun sg = new ShipGun();
        sg.gunString = str;

        string typestring = null;
        string namestring = null;
        float power = 0;
        float cool = 0;

        float travel = 0;
        int energy = 0;
        bool energyy = false;
        float n3 = 0f;
        // This medium-explosion effect is passed to SetupShipGun for every gun. It is separate
        // from the optional effect built from "fx" after parsing.
        FXObject fx = new FXObject();
        fx.callMediumExplode();

        string sound = null;
        string inventory = null;

        float speed = 0;
        string sprString = null;
        // The shot count defaults to 1 when "shotnumber" is absent. A non-integer value throws
        // FormatException.
        int span = 1;
        bool passes = false;
        string fxs = null;
        ShipConditions sc = null;
        for (int i = 0; i < enemyData.ChildNodes.Count; i++)
        {

            if (enemyData.ChildNodes[i].Name == "name")
            {
                namestring = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "type")
            {
                typestring = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "power")
            {
                power = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "cooldown")
            {
                cool = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "traveltime")
            {
                travel = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "useenergymod")
            {
                energyy = true;
            }
            if (enemyData.ChildNodes[i].Name == "energymode")
            {
                n3 = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "fx")
            {
                fxs = enemyData.ChildNodes[i].InnerText;
            }
            if (enemyData.ChildNodes[i].Name == "sound")
            {
                sound = enemyData.ChildNodes[i].InnerText;
            }
            if (enemyData.ChildNodes[i].Name == "inv")
            {
                inventory = enemyData.ChildNodes[i].InnerText;
            }
            if (enemyData.ChildNodes[i].Name == "speed")
            {
                speed = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "screenspr")
            {
                sprString = enemyData.ChildNodes[i].InnerText;
            }
            if (enemyData.ChildNodes[i].Name == "shotnumber")
            {
                span = int.Parse(enemyData.ChildNodes[i].InnerText);

            }
            if (enemyData.ChildNodes[i].Name == "passes")
            {
                passes = true;

            }

            if (enemyData.ChildNodes[i].Name == "condition")
            {



                // Each condition element starts a new ShipConditions, so when there are several,
                // only the last one is kept. Its "cdot", "emp", "ewar" and "slow" children are
                // flags set by presence.
                sc = new ShipConditions();
                for (int gg = 0; gg < enemyData.ChildNodes[i].ChildNodes.Count; gg++)
                {
                    if (enemyData.ChildNodes[i].ChildNodes[gg].Name == "ccool")
                    {

                        sc.cooldown = float.Parse(enemyData.ChildNodes[i].ChildNodes[gg].InnerText, CultureInfo.InvariantCulture);
                    }
                    if (enemyData.ChildNodes[i].ChildNodes[gg].Name == "camt")
                    {

                        sc.amount = float.Parse(enemyData.ChildNodes[i].ChildNodes[gg].InnerText, CultureInfo.InvariantCulture);
                    }
                    if (enemyData.ChildNodes[i].ChildNodes[gg].Name == "cdot")
                    {

                        sc.isDot = true;
                    }

                    if (enemyData.ChildNodes[i].ChildNodes[gg].Name == "cimg")
                    {

                        sc.imageString = (enemyData.ChildNodes[i].ChildNodes[gg].InnerText);
                    }
                    if (enemyData.ChildNodes[i].ChildNodes[gg].Name == "chover")
                    {

                        sc.hoverInfo = (enemyData.ChildNodes[i].ChildNodes[gg].InnerText);
                    }
                    if (enemyData.ChildNodes[i].ChildNodes[gg].Name == "name")
                    {

                        sc.name = (enemyData.ChildNodes[i].ChildNodes[gg].InnerText);
                    }
                    if (enemyData.ChildNodes[i].ChildNodes[gg].Name == "emp")
                    {

                        sc.isEMP = true;
                    }
                    if (enemyData.ChildNodes[i].ChildNodes[gg].Name == "ewar")
                    {

                        sc.isEwar = true;
                    }
                    if (enemyData.ChildNodes[i].ChildNodes[gg].Name == "slow")
                    {

                        sc.isSlow = true;
                    }
                }
            }
        }
        sg.SetupShipGun(typestring, namestring, power, cool, travel, energy, energyy, n3, fx, sound);
        sg.inventoryString = inventory;
        sg.bulletSpeed = speed;
        sg.onScreenString = sprString;
        sg.shotNumber = span;
        sg.condition = sc;
        sg.passesThrough = passes;
        // A present "fx" string is handed to a new FXObject's SetByString and stored as the gun's
        // effect. Without it, effect is left as the ShipGun had it.
        if (fxs != null)
        {
            FXObject ff = new FXObject();
            ff.SetByString(fxs);
            sg.effect = ff;
        }

        return sg;
    }
   
    /// <summary>
    /// Looks a ship gun up in the ship weapon list first and builds it from the node. On a miss it
    /// logs the id and uses a hard-coded map of classes. An id matching neither is logged again and
    /// gives null.
    /// </summary>
    public static ShipGun generateShipGunByString(String str)
    {
        ShipGun s = null;
        LoadShipWeaponList();
        string commandstring = "//WEAPONS/item[@id='" + str + "']";
        XmlNode item = shipWeaponList.SelectSingleNode(commandstring);
        if (item != null && item.ChildNodes != null && item.ChildNodes.Count > 0)
        {
            return GenerateShipGunFromNode(item, str);
        }
        Debug.Log("had to load " + str + " from data");
        
        if (str == "projectile_one")
        {
            s = new GUNprojectileClassOne();
        }
        else
        if (str == "missile_one")
        {
            s = new GUNmissileClassOne();
        }
        else
        if (str == "particle_one")
        {
            s = new GUNparticleClassOne();
        }
        else
        if (str == "emp_one")
        {
            s = new GUNempclassone();
        }

        else
        if (str == "projectile_two")
        {
            s = new GUNprojectileClassTWo();
        }

        else
        if (str == "ewar_one")
        {
            s = new GUNewarclassone();
        }

        else

        if (str == "projectile_anoa")
        {
            s = new GUNprojectileANOA();
        }

        else if (str == "missile_kaidun")
        {
            s = new GUNmissileKaidun();
        }
        else

        if (str == "particle_kursha")
        {
            s = new GUNparticleKursha();
        }

        else

        if (str == "missile_two")
        {
            s = new GunMissileClassTwo();
        }
        else
        if (str == "particle_two")
        {
            s = new GUNparticleclasstwo();
        }
        else if (str == "nano_Deconstructor")
        {
            s = new GUNnanodeconstructor();
        }
        else if (str == "podone")
        {
            s = new GUNpod_one();
        }
        else if (str == "projectile_newterra")
        {
            return new GUNprojectile_newterra();
        }

        else if (str == "nuke")
        {
            return new GUNnuke();
        }
        else if (str == "deathbeam")
        {
            return new GUNdeathbeam();
        }
        else if (str == "artillery")
        {
            return new GUNArtillery();
        }

        else
        if (str == "disintegrator")
        {
            return new GUNdisintegrator();
        }
        else
        if (str == "killswitch")
        {
            return new GUNkillswitch();
        }
        else
        if (str == "overloader")
        {
            return new GUNoverloader();
        }


        // s is null only when no branch assigned it and none returned, so this logs ids that exist
        // in neither the XML nor the map.
        if (s == null)
        {
            Debug.Log(str);
        }

        return s;
    }



    /// <summary>
    /// Builds a PlayerGun from a weapon element: children are read into locals, then copied onto a
    /// new PlayerGun. A nested condition may be replaced by a preset from GetConditionByString.
    /// This is the path both generatePlayerGunByInt and, through it, enemy guns use.
    /// </summary>
    public static PlayerGun GenerateWeaponFromNode(XmlNode enemyData, string str)
    {
        PlayerGun item;

        string namestring = "";
        // Some defaults are not zero: a gun without "spr" uses the "blankgun" sprite, one without
        // "speed" gets 12, and one without "amt" fires 1.
        string sprString = "blankgun";

        string sspriteString = "";
        float acc = 0;
        string onString = "";
        string offString = "";
        float speed = 12;
        int maxammo = 0;
        string ammostring = "";
        float range = 0f;
        string sound = "";
        List<string> sounds = null;
        bool twoHanded = false;
        bool oneHanded = false;
        float cooldown = 0f;
        float power = 0f;
        bool punchAnim = false;
        StatusCondition condition = null;
        int amt = 1;
        bool bolt = false;
        bool passes = false;
        float recharges = 0f;
        bool bulletSmoke = false;
        bool smokesOnFire = false;
        bool makesHapy = false;
        bool usesHunger = false;
        bool cantRemove = false;
        bool isMelee = false;
        float dischargerate = 0f;
        bool generatesExplosiion = false;
        float yKnock = 0f;
        float knockBack = 0f;
        bool impedes = false;
        bool usesbullets = false;
        bool shields = false;
        for (int i = 0; i < enemyData.ChildNodes.Count; i++)
        {
            if (enemyData.ChildNodes[i].Name == "name")
            {
                namestring = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "spr")
            {
                sprString = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "statussprite")
            {
                sspriteString = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "accuracy")
            {
                acc = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "onsprite")
            {
                onString = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "offsprite")
            {
                offString = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "speed")
            {
                speed = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "maxammo")
            {
                maxammo = int.Parse(enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "ammostring")
            {
                ammostring = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "range")
            {
                range = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "sound")
            {
                sound = (enemyData.ChildNodes[i].InnerText);
            }


            // "sounds" is "base,count": "shot,3" gives shot1, shot2 and shot3. A count of 0 gives
            // an empty list. Text without a comma throws when split[1] is read, and without the
            // element the list stays null.
            if (enemyData.ChildNodes[i].Name == "sounds")
            {
                sounds = new List<string>();
                string[] split = enemyData.ChildNodes[i].InnerText.Split(',');
                int s1 = int.Parse(split[1]);
                for (int s2 = 0; s2 < s1; s2++)
                {
                    string ss = (split[0].ToString() + (s2 + 1));
                    sounds.Add(ss);
                }
            }
            if (enemyData.ChildNodes[i].Name == "twohand")
            {
                twoHanded = true;
            }
            if (enemyData.ChildNodes[i].Name == "onehand")
            {
                oneHanded = true;
            }
            if (enemyData.ChildNodes[i].Name == "cooldown")
            {
                cooldown = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "power")
            {
                power = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "punchanim")
            {
                punchAnim = true;
            }

            if (enemyData.ChildNodes[i].Name == "condition")
            {

                // Each condition element starts a new StatusCondition, so when there are several,
                // only the last one is kept.
                condition = new StatusCondition();
                for (int gg = 0; gg < enemyData.ChildNodes[i].ChildNodes.Count; gg++)
                {
                    if (enemyData.ChildNodes[i].ChildNodes[gg].Name == "ccool")
                    {

                        // "ccool" sets both the running condition cooldown and its reset value, so
                        // the condition starts at full length.
                        condition.conditionCooldown = float.Parse(enemyData.ChildNodes[i].ChildNodes[gg].InnerText, CultureInfo.InvariantCulture);
                        condition.conditionCooldownOG = condition.conditionCooldown;
                    }
                    if (enemyData.ChildNodes[i].ChildNodes[gg].Name == "cpoison")
                    {

                        condition.isPoison = true;
                    }
                    if (enemyData.ChildNodes[i].ChildNodes[gg].Name == "cname")
                    {

                        condition.name= (enemyData.ChildNodes[i].ChildNodes[gg].InnerText);
                    }
                    if (enemyData.ChildNodes[i].ChildNodes[gg].Name == "camt")
                    {

                        condition.amount= float.Parse(enemyData.ChildNodes[i].ChildNodes[gg].InnerText, CultureInfo.InvariantCulture);
                    }
                    if (enemyData.ChildNodes[i].ChildNodes[gg].Name == "bottom")
                    {

                        condition.posIsBottom = true;
                    }
                    
                    if (enemyData.ChildNodes[i].ChildNodes[gg].Name == "stuck")
                    {

                        condition.cantMove = true;
                    }
                    
                    if (enemyData.ChildNodes[i].ChildNodes[gg].Name == "sprite")
                    {

                        condition.effectSprite = (enemyData.ChildNodes[i].ChildNodes[gg].InnerText);
                    }
					
					if (enemyData.ChildNodes[i].ChildNodes[gg].Name == "halfspeed")
                    {

                        condition.halfSpeed = true;
                    }
					if (enemyData.ChildNodes[i].ChildNodes[gg].Name == "slowattack")
                    {

                        condition.slowsAttack = true;
                    }
                }
				// If the parsed name is "poison" or "ggfreeze", the preset replaces the whole
				// parsed condition and discards every other child value read above. Other names,
				// or no "cname" at all, keep the parsed condition.
				StatusCondition gettedName = GetConditionByString(condition.name);
				
				if(gettedName != null)
				{
					condition = gettedName;
				}
            }
            // "amt" sets both the shots per trigger and its reset value.
            if (enemyData.ChildNodes[i].Name == "amt")
            {
                amt = int.Parse(enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "bolt")
            {
                bolt = true;
            }

            if (enemyData.ChildNodes[i].Name == "rolltopass")
            {
                passes = true;
            }
            if (enemyData.ChildNodes[i].Name == "recharge")
            {
                recharges = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "bulletsmokes")
            {
                bulletSmoke = true;
            }

            if (enemyData.ChildNodes[i].Name == "smokesonfire")
            {
                smokesOnFire = true;
            }
            if (enemyData.ChildNodes[i].Name == "smokesonfire")
            {
                smokesOnFire = true;
            }

            if (enemyData.ChildNodes[i].Name == "happy")
            {
                makesHapy = true;
            }
            if (enemyData.ChildNodes[i].Name == "useHunger")
            {
                usesHunger = true;
            }
            if (enemyData.ChildNodes[i].Name == "cantremove")
            {
                cantRemove = true;
            }
            if (enemyData.ChildNodes[i].Name == "melee")
            {
                isMelee = true;
            }
            if (enemyData.ChildNodes[i].Name == "dishcharge")
            {
                dischargerate = float.Parse(enemyData.ChildNodes[i].InnerText, CultureInfo.InvariantCulture);
            }
            if (enemyData.ChildNodes[i].Name == "generateexplosion")
            {
                generatesExplosiion = true;
            }

            // The presence of "nobullets" makes usesBullets false further down. Without it, the
            // gun uses bullets.
            if (enemyData.ChildNodes[i].Name == "nobullets")
            {
                usesbullets = true;
            }
            if (enemyData.ChildNodes[i].Name == "impedes")
            {
                impedes = true;
            }

            if (enemyData.ChildNodes[i].Name == "shields")
            {
                shields = true;
            }

        }
        item = new PlayerGun();
		item.shields = shields;
        item.saveString = str;
        item.SetTheActualSprite(sprString);
        item.name = namestring;
        item.statusSprite = sspriteString;
        item.accuracy = acc;
        item.onSprite = onString;
        item.offSprite = offString;
        item.speed = speed;
        item.maxAmmo = maxammo;
        // Current ammo starts equal to maxAmmo, so a new gun is fully loaded. A gun without
        // "maxammo" has 0 of both.
        item.currentAmmo = maxammo;
        item.range = range;
        item.ammoString = ammostring;
        item.sound = sound;

        item.sounds = sounds;

        item.isTwoHanded = twoHanded;
        item.isOneHanded = oneHanded;
        item.cooldown = cooldown;
        item.cooldownOrig = cooldown;
        item.power = power;

        item.requiresPunchAnimation = punchAnim;
        item.condition = condition;
        item.amountToFire = amt;
        item.amountToFireOG = amt;
        item.usesBolt = bolt;
        item.rollToPass = passes;
        item.rechargeRate = recharges;
        // Any positive "recharge" value also switches recharging on and logs the weapon id. Zero
        // or less leaves recharges at the PlayerGun default.
        if(recharges > 0)
        {	
			Debug.Log(str+" recharges");
            item.recharges = true;
        }
        item.dischargeRate = dischargerate;
        item.bulletSmokes = bulletSmoke;
        item.smokesOnFire = smokesOnFire;
        item.makesHappy = makesHapy;
        item.usesHunger = usesHunger;
        item.cantRemove = cantRemove;
        item.isMelee = isMelee;
        item.generatesExplosion = generatesExplosiion;
        item.yKNock = yKnock;
        item.knockBackAmount = knockBack;
        if (usesbullets)
        {
            item.usesBullets = false;
        }
        else
        {
            item.usesBullets = true;
        }
        item.impedesEnemyMovement = impedes;

        // hasStatusCondition is set whenever a condition element was present, whether the parsed
        // condition or a preset was kept.
        if (condition != null)
        {
            item.condition = condition;
            item.hasStatusCondition = true;
        }
        return item;
    }
   
    /// <summary>
    /// Builds a generic CRInventoryItem from an item element. Base fields are copied first. Then
    /// each optional role (upgrade, player gun, armor, ship gun, ship station, healing) is set up
    /// only when its element was present, each in its own independent check.
    /// </summary>
    private static CRInventoryItem GenerateItemFromNode(XmlNode enemyData, string str)
    {
        string namestring = null;
        string spriteS = null;
        int cost = 0;
        int sell = 0;
        string typeSTring = null;
        string shipGUn = null;
        string detailString = null;
        int stackS = 1;
        // The lookup id becomes the item's saveName, so a saved item can be rebuilt with
        // GenerateInventoryItemByString.
        string savePath = str;
        string armorNew = null;
        string gunnew = null;
        bool isHelmet = false;
        bool isLeggings = false;
        bool isChestPiece = false;
        string upgradeStr = null;
        int healAmt = 0;
        int sITemHaltAmt = 0;
        for (int i = 0; i < enemyData.ChildNodes.Count; i++)
        {
            if (enemyData.ChildNodes[i].Name == "name")
            {
                namestring = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "sprite")
            {
                spriteS = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "hover")
            {
                string s = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "shipgun")
            {
                shipGUn = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "station")
            {
                typeSTring = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "cost")
            {
                cost = int.Parse(enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "sell")
            {
                sell = int.Parse(enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "detail")
            {
                detailString = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "maxstack")
            {
                stackS = int.Parse(enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "armor")
            {
                armorNew = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "gun")
            {
                gunnew = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "helmet")
            {
                isHelmet = true;
            }
            if (enemyData.ChildNodes[i].Name == "leggings")
            {
                isLeggings = true;
            }

            if (enemyData.ChildNodes[i].Name == "chestpeice")
            {
                isChestPiece = true;
            }
            if (enemyData.ChildNodes[i].Name == "upgrade")
            {
                upgradeStr = (enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "healamount")
            {
                healAmt = int.Parse(enemyData.ChildNodes[i].InnerText);
            }
            if (enemyData.ChildNodes[i].Name == "shipheal")
            {
                sITemHaltAmt = int.Parse(enemyData.ChildNodes[i].InnerText);
            }

        }

        // A new item starts as a stack of one, with maxStack taken from "maxstack" or defaulting
        // to 1.
        CRInventoryItem item = new CRInventoryItem();
        item.itemName = namestring;
        item.saveName = savePath;
        item.setSprite(spriteS);
        item.cost = cost;
        item.sellCost = sell;
        item.detailString = detailString;
        item.maxStack = stackS;
        item.numberInStack = 1;

        if (upgradeStr != null)
        {
            item.setupAsUpgrade(upgradeStr);
            item.isUpgrade = true;
        }
        if (gunnew != null)
        {
            item.setupAsPLayerGun(gunnew);
        }

        if (armorNew != null)
        {
            item.setupAsArmor(armorNew);

            // The slot flags are applied only together with "armor". A helmet, leggings or
            // chestpeice element on an item without "armor" has no effect.
            item.isHeadPeice = isHelmet;
            item.isChestPeice = isChestPiece;
            item.isLeggings = isLeggings;
        }
        if (shipGUn != null)
        {
            item.setupAsGun(shipGUn);
            item.isEquip = true;
        }
        if (typeSTring != null)
        {

            item.setupAsShipStation(typeSTring);
        }
        if (healAmt > 0)
        {
            item.heals = true;
            item.healAmount = healAmt;
        }
        // "shipheal" is checked after "healamount" and overwrites it. With healamount 20 and
        // shipheal 50, the item heals 50 and is marked for spaceship use only.
        if (sITemHaltAmt > 0)
        {
            item.heals = true;
            item.healAmount = sITemHaltAmt;
            item.isSpaceShipOnly = true;
        }
        return item;
    }
    /// <summary>
    /// Builds an inventory item by id. The item list is tried first; otherwise a chain of
    /// independent ifs picks a concrete class. An unknown id gives back the plain default item,
    /// with its saveName cleared and an error logged, rather than null.
    /// </summary>
    public static CRInventoryItem GenerateInventoryItemByString(string str)
    {
        LoadItemList();

        // This default object is what an unknown id ends up returning, so callers receive an item
        // with no name rather than null.
        CRInventoryItem item = new CRInventoryItem();
        string commandstring = "//ITEMS/item[@id='" + str + "']";
        XmlNode i = itemList.SelectSingleNode(commandstring);
        if (i != null && i.ChildNodes != null && i.ChildNodes.Count > 0)
        {
            return GenerateItemFromNode(i, str);
        }
        // These tests are separate ifs, not else-ifs, so each one is evaluated in turn. Because
        // the ids are distinct, at most one assigns item before the returning branches further
        // down.
        if (str == "inventory_station_tactical_huaman_two")
        {
            item = new CRINVtactical_human_two();
        }
        if (str == "inventory_station_scanner_huaman_two")
        {
            item = new CRINVscanner_human_two();
        }
        if (str == "inventory_station_navigation_huaman_two")
        {
            item = new CRInvnavigation_human_two();
        }
        if (str == "inventory_station_engineering_huaman_two")
        {
            item = new CRINVengineering_human_two();
        }
        if (str == "inventory_particle_one")
        {
            item = new CRINVparticle_human_one();
        }
        if (str == "inventory_missile_one")
        {
            item = new CRINVmissile_human_one();
        }
        if (str == "inventory_missile_two")
        {
            item = new CRINVmissile_human_two();
        }
        if (str == "inventory_projectile_one")
        {
            item = new CRINVprojectile_human_one();
        }
        if (str == "inventory_station_tactical_huaman_one")
        {
            item = new CRINVtactical_human_one();
        }
        if (str == "inventory_station_scanner_huaman_one")
        {
            item = new CRINVscanner_human_one();
        }
        if (str == "inventory_station_navigation_huaman_one")
        {
            item = new CRINVnavigation_human_one();
        }
        if (str == "inventory_station_engineering_huaman_one")
        {
            item = new CRINVengineering_human_one();
        }
        if (str == "inventory_station_food_huaman_two")
        {
            item = new CRINVfood_human_two();
        }
        if (str == "inventory_station_sleep_huaman_two")
        {
            item = new CRINVsleep_human_two();
        }
        if (str == "inventory_station_entertainment_huaman_two")
        {
            item = new CRINVentertainment_human_two();
        }
        if (str == "inventory_armor_spacesuit_chestpeice")
        {
            item = new INVarmor_spacesuit_chest();
        }
        if (str == "inventory_armor_spacesuit_helmet")
        {
            item = new INVarmor_spacesuit_helmet();
        }

        if (str == "inventory_armor_spacesuit_leggings")
        {
            item = new INVarmor_spacesuit_legs();
        }

        if (str == "inventory_station_food_huaman_one")
        {
            item = new CRINVfood_human_one();
        }
        if (str == "inventory_station_sleep_huaman_one")
        {
            item = new CRINVsleep_human_one();
        }
        if (str == "inventory_station_entertainment_huaman_one")
        {
            item = new CRINVentertainment_human_one();
        }

        if (str == "inventory_armor_plainred_chestpeicetee")
        {
            item = new INVarmor_plainred_chesttee();
        }
        if (str == "inventory_armor_plainblue_chestpeicetee")
        {
            item = new INVarmor_plainblue_chesttee();
        }
        if (str == "inventory_armor_plaingreen_chestpeicetee")
        {
            item = new INvarmor_plaingreen_chesttee();
        }

        if (str == "inventory_armor_plainblack_leggings")
        {
            item = new INVarmor_plainblack_legs();
        }
        if (str == "inventory_armor_plainblue_leggings")
        {
            item = new INVarmor_plainblue_legs();
        }
        if (str == "inventory_armor_plainbrown_leggings")
        {
            item = new INVarmor_plainbrown_legs();
        }
        if (str == "inventory_armor_plaingray_leggings")
        {
            item = new INVarmor_plaingray_legs();
        }
        if (str == "inventory_armor_standardarmor_chestpeice")
        {
            item = new INVarmor_standardarmor_chest();
        }
        if (str == "inventory_armor_standardarmor_helmet")
        {
            item = new INVarmor_standardarmor_helmet();
        }
        if (str == "inventory_armor_standardarmor_leggings")
        {
            item = new INVarmor_standardarmor_legs();
        }
        if (str == "inventory_station_medical_huaman_one")
        {
            item = new CRINVmedical_human_one();
        }
        if (str == "inventory_station_medical_huaman_two")
        {
            item = new CRINVmedcial_human_2();
        }
        if (str == "healthpack")
        {
            item = new INVhealthPack();
        }
        if (str == "armorplates")
        {
            item = new INVarmorPlates();
        }
        if (str == "inventory_armor_eyepatch_helmet")
        {
            item = new INVarmor_eyepatch_helmet();
        }
        if (str == "inventory_armor_redbandana_helmet")
        {
            item = new INVarmor_redbandana_helmet();
        }
        if (str == "INV_key_dynamite")
        {
            item = new INVkey_dynamite();
        }
        if (str == "inventory_armor_wildarmor_chestpeice")
        {
            item = new INVarmor_wildarmor_chest();
        }
        if (str == "inventory_armor_wildarmor_helmet")
        {
            item = new INVarmor_wildarmor_helmet();
        }
        if (str == "inventory_armor_wildarmor_leggings")
        {
            item = new INVarmor_wildarmor_legs();
        }

        if (str == "inventory_emp_one")
        {
            item = new CRINVemp_human_one();
        }
        if (str == "inventory_projectile_two")
        {
            item = new CRINVprojectile_human_two();
        }
        if (str == "inventory_ewar_one")
        {
            item = new CRINVewar_human_one();
        }
        if (str == "inventory_armor_piratecoat_chestpeice")
        {
            item = new INVarmor_pirate_chest();
        }
        if (str == "inventory_gem")
        {
            item = new inventory_gems();
        }
        if (str == "inventory_scrap")
        {
            item = new inventory_scrap();
        }
        if (str == "inventory_armor_hazmat_leggings")
        {
            item = new INVarmor_hazmat_legs();
        }
        if (str == "inventory_armor_hazmat_chestpeice")
        {
            item = new INVarmor_hazmat_chest();
        }
        if (str == "inventory_armor_hazmat_helmet")
        {
            item = new INVarmor_hazmat_helmet();
        }
        if (str == "inventory_armor_blueshorts_leggings")
        {
            item = new INVarmor_blueshorts_legs();
        }

        if (str == "inventory_projectile_anoa")
        {
            item = new CRINVprojectil_anoa_one();
        }
        if (str == "inventory_missile_kaidun")
        {
            item = new CRINVmissile_kaidun();
        }
        if (str == "inventory_particle_kursha")
        {
            item = new CRINVparticle_kursha_one();
        }
        // "inventory_ore" builds the same inventory_gems class as "inventory_gem".
        if (str == "inventory_ore")
        {
            item = new inventory_gems();
        }
        if (str == "inventory_vine")
        {
            item = new inventory_vine();
        }
        if (str == "inventory_plant")
        {
            item = new inventory_flowers();
        }
        if (str == "inventory_armor_spelunky_helmet")
        {
            item = new INVarmor_spelunk_helmet();
        }
        if (str == "inventory_data")
        {
            item = new inventory_data();
        }
        if (str == "inventory_dna")
        {
            item = new inventory_animaldata();
        }
        if (str == "inventory_artifact")
        {
            item = new inventory_artifacts();
        }
        if (str == "inventory_particle_two")
        {
            item = new CRINVparticle_human_two();
        }
        if (str == "inventory_gun_handgun")
        {
            item = new INVgun_standard();
        }

        if (str == "inventory_gun_googun")
        {
            item = new INVgun_googun();
        }
        if (str == "inventory_gun_needlerifle")
        {
            item = new INVgun_needlerifle();
        }
        if (str == "inventory_gun_needlepistol")
        {
            item = new INVgun_needlepistol();
        }
        if (str == "inventory_gun_shotgun")
        {
            item = new INVgun_shotgun();
        }
        if (str == "inventory_gun_riotshield")
        {
            item = new INVgun_riotshield();
        }
        if (str == "inventory_nano_Deconstructor")
        {
            item = new CRINVnanoDeconstructor();
        }

        if (str == "inventory_armor_tau_leggings")
        {
            item = new INVarmor_tau_legs();
        }
        if (str == "inventory_armor_tau_helmet")
        {
            item = new INVarmor_tau_helmet();
        }
        else
        if (str == "inventory_armor_tau_chestpeice")
        {
            item = new INVarmor_tau_chest();
        }
        if (str == "inventory_ooze")
        {
            item = new inventory_ooze();
        }
        // Snow depends on where the crew is: off-planet the id gives a puddle, and on a planet it
        // gives snow.
        if (str == "inventory_snow")
        {
            if (!CrewmenManager.onPlanet)
            {
                return new inventory_puddle();
            }
            else
            {
                return new inventory_snow();
            }
        }
        if (str == "inventory_puddle")
        {
            item = new inventory_puddle();
        }
        // Both "inventory_gun_oldlasgun" and "inventory_gun_oldlas" give the old laser gun, so
        // either id can be stored.
        if (str == "inventory_gun_oldlasgun" || str == "inventory_gun_oldlas")
        {
            return new INVgun_oldlas();
        }
        if (str == "inventory_gun_spear")
        {
            return new INVgun_spear();
        }

        if (str == "inventory_podone")
        {
            return new CRINVpodone();
        }
        if (str == "inventory_hp20")
        {
            return new INVupgrade_hp20();
        }

        if (str == "inventory_fruit")
        {
            return new inventory_fruit();
        }
        if (str == "inventory_armor_tribal_leggings")
        {
            return new INVarmor_tribal_legs();
        }
        if (str == "inventory_armor_tribal_helmet")
        {
            return new INVarmor_tribal_helmet();
        }

        if (str == "inventory_armor_tribal_chestpeice")
        {
            return new INVarmor_tribal_chest();
        }

        if (str == "inventory_gun_laspistol")
        {
            return new INVgun_laspistol();
        }

        if (str == "inventory_dynium")
        {
            return new inventory_dynium();
        }

        if (str == "inventory_armor_holy_chestpeice")
        {
            return new INVarmor_holy_chest();
        }

        if (str == "inventory_armor_holy_leggings")
        {
            return new INVarmor_holy_legs();
        }
        if (str == "inventory_armor_holy_helmet")
        {
            return new INVarmor_holy_helmet();
        }
        if (str == "inventory_pwater")
        {
            return new inventory_purifiedwater();
        }

        if (str == "inventory_projectile_newterra")
        {
            return new CRVINVprojectile_newterra();
        }
        if (str == "inventory_gun_knife")
        {
            return new INVgun_knife();
        }

        if (str == "inventory_shield")
        {
            return new INVupgrade_shield();
        }
        if (str == "inventory_gun_sniper")
        {
            return new INVgun_sniper();
        }
        if (str == "inventory_gun_larifle")
        {
            return new INVgun_larifle();
        }
        if (str == "inventory_armor_scanner_helmet")
        {
            return new INVarmor_scanner_helmet();
        }
        if (str == "inventory_gun_ar15")
        {
            return new INVgun_ar15();
        }
        if (str == "inventory_armor_powerarmor_chestpeice")
        {
            return new INVarmorpowerarmor();
        }
        if (str == "inventory_station_navigation_huaman_three")
        {
            return new CRINVnavigation_three();
        }
        if (str == "inventory_station_engineering_huaman_three")
        {
            return new CRINVengineering_human_three();
        }
        if (str == "inventory_station_tactical_huaman_three")
        {
            return new CRINVtactical_human_3();
        }
        if (str == "inventory_gun_shrapgun")
        {
            return new INVgun_shrapgun();
        }
        if (str == "inventory_station_scanner_huaman_three")
        {
            return new CRINV_scanner_human_three();
        }
        if (str == "inventory_station_food_huaman_three")
        {
            return new CRINVfood_human_three();
        }
        if (str == "inventory_station_entertainment_huaman_three")
        {
            return new CRINVentertainment_human_three();
        }
        if (str == "inventory_station_sleep_huaman_three")
        {
            return new CRINVsleep_human_three();
        }
        if (str == "inventory_station_medical_huaman_three")
        {
            return new CRINVmedical_human_three();
        }
        if (str == "inventory_gun_flamethrower")
        {
            return new INVgun_flamethrower();
        }
        if (str == "inventory_armor_klaatu_chestpeice")
        {
            return new INVarmor_klaatu_chest();
        }
        if (str == "inventory_armor_klaatu_leggings")
        {
            return new INVarmor_klaatu_legs();
        }
        if (str == "inventory_armor_klaatu_helmet")
        {
            return new INVarmor_klaatu_helmet();
        }
        if (str == "inventory_firestone")
        {
            return new inventory_firestone();
        }
        if (str == "inventory_gas")
        {
            return new inventory_gas();
        }
        if (str == "inventory_gun_rocketlauncher")
        {
            return new INVgun_rocketlauncher();
        }
        if (str == "inventory_nuke")
        {
            return new CRINVnuke();
        }
        if (str == "inventory_deathbeam")
        {
            return new CRINVdeathbeam();
        }
        if (str == "dogtreat")
        {
            return new CRINVdogbone();
        }
        if (str == "inventory_artillery")
        {
            return new CRINVartillery();
        }
        if (str == "inventory_disintegrator")
        {
            return new CRINVdisintegrator();
        }
        if (str == "inventory_killswitch")
        {
            return new CRINVkillswitch();
        }
        if (str == "inventory_armor_mechsuit_chestpeice")
        {
            return new INVarmor_mechsuit_chest();
        }
        if (str == "inventory_warrelics")
        {
            return new inventory_warrelics();
        }
        if (str == "inventory_armor_freeze_chestpeice")
        {
            return new INVarmor_freeze_chest();
        }
        if (str == "inventory_armor_freeze_leggings")
        {
            return new INVarmor_freeze_legs();
        }
        if (str == "inventory_armor_freeze_helmet")
        {
            return new INVarmor_freeze_helmet();
        }
        if (str == "inventory_zapzat")
        {
            return new INVupgrade_zapzat();
        }
        if (str == "inventory_krill")
        {
            return new INVkrill();
        }
        if (str == "inventory_hp50")
        {
            return new invupgrade_hp50();
        }
        if (str == "inventory_psychic")
        {
            return new INVupgrade_psychic();
        }
        if (str == "healthpack20")
        {
            return new INVhealthpack20();
        }
        if (str == "inventory_armor_bow_helmet")
        {
            return new INVarmor_bow_helmet();
        }
        if (str == "inventory_gun_conthrow")
        {
            return new INVgun_conthrow();
        }
        if (str == "pixcoin")
        {
            return new PixCoin();
        }
        if (str == "inventory_gun_gameboy")
        {
            return new INVgun_gb();
        }
        if (str == "inventory_gun_sword")
        {
            return new INVgun_sword();
        }
        if (str == "inventory_armor_zero_helmet")
        {
            return new INVarmor_zero_helmet();
        }
        if (str == "inventory_overloader")
        {
            return new CRINVoverloader();
        }
        if (str == "inventory_gun_bow")
        {
            return new INVgun_bow();
        }
        if (str == "inventory_armor_bounty_helmet")
        {
            return new INVarmor_bounty_helmet();
        }
        if (str == "inventory_armor_bounty_leggings")
        {
            return new INVarmor_bounty_legs();
        }
        if (str == "inventory_armor_bounty_chestpeice")
        {
            return new INVarmor_bounty_chest();
        }
        if (str == "inventory_gun_handcannon")
        {
            return new INVgun_handcannon();
        }
        if (str == "inventory_gun_boltgun")
        {
            return new INVgun_boltgun();
        }
        if (str == "inventory_gun_longgun")
        {
            return new INVgun_longgun();
        }
        if (str == "inventory_gun_prod")
        {
            return new INVgun_prod();
        }
        if (str == "inventory_gun_tnt")
        {
            return new INVgun_tnt();
        }
        if (str == "inventory_gun_dart")
        {
            return new INVgun_dart();
        }
        if (str == "inventory_gun_flgun")
        {
            return new INVgun_flgun();
        }
        // Catches unknown ids, which still hold the default item, as well as any matched class
        // whose constructor leaves the name empty. The id is logged, and saveName is cleared so
        // the item does not save under that id.
        if (item.itemName == null || item.itemName == "")
		{
			Debug.Log("itemerror:" + str + ":");
			item.saveName = "";
		}
        // Only items that reach this point through the assignments above, not the early returns,
        // get updateStacks(0) here.
        item.updateStacks(0);
        return item;

    }
   
    /// <summary>
    /// Maps a station id to a Stations subclass. The first fourteen ids form an else-if chain, and
    /// the rest are separate checks, some returning directly. An unknown id returns a plain
    /// Stations object, not null.
    /// </summary>
    public static Stations GenerateStationByString(string str)
    {
        Stations s = new Stations();
        if (str == "station_tactical_huaman_two")
        {
            s = new STATIONtactical2_human();
        }
        else
        if (str == "station_scanner_huaman_two")
        {
            s = new STATIONscanner2_human();
        }
        else
        if (str == "station_navigation_huaman_two")
        {
            s = new STATIONnavigation2_human();
        }
        else
        if (str == "station_engineering_huaman_two")
        {
            s = new STATIONengineering2_human();
        }
        else
        if (str == "station_tactical_huaman_one")
        {
            s = new STATIONtactical1_human();
        }
        else
        if (str == "station_scanner_huaman_one")
        {
            s = new STATIONscanner1_human();
        }
        else
        if (str == "station_navigation_huaman_one")
        {
            s = new STATIONnavigation1_human();
        }
        else
        if (str == "station_engineering_huaman_one")
        {
            s = new STATIONengineering1_human();
        }
        else
        if (str == "station_food_huaman_two")
        {
            s = new STATIONfood2_human();
        }
        else
        if (str == "station_sleep_huaman_two")
        {
            s = new STATIONsleep2_human();
        }
        else
        if (str == "station_entertainment_huaman_two")
        {
            s = new STATIONentertainment2_human();
        }
        else
        if (str == "station_food_huaman_one")
        {
            s = new STATIONfood1_human();
        }
        else
        if (str == "station_sleep_huaman_one")
        {
            s = new STATIONsleep1_human();
        }
        else
        if (str == "station_entertainment_huaman_one")
        {
            s = new STATIONentertainment1_human();
        }
        // From here the checks are independent ifs. None of these ids can also match the chain
        // above, so a station chosen there is not replaced.
        if (str == "station_medical_huaman_one")
        {
            s = new STATIONmedical_human();
        }
        if (str == "station_medical_huaman_two")
        {
            s = new STATIONmedical_human2();
        }
        if (str == "station_navigation_huaman_three")
        {
            s = new STATIONnavigation3();
        }
        if (str == "station_engineering_huaman_three")
        {
            return new STATIONengineering3();
        }
        if (str == "station_tactical_huaman_three")
        {
            return new STATIONtactical3();
        }
        if (str == "station_scanner_huaman_three")
        {
            return new STATIONscanner3();
        }
        if (str == "station_food_huaman_three")
        {
            return new STATIONfood3();
        }
        if (str == "station_sleep_huaman_three")
        {
            return new STATION_sleep3();
        }
        if (str == "station_entertainment_huaman_three")
        {
            return new STATIONentertainment3();
        }
        if (str == "station_medical_huaman_three")
        {
            return new STATIONmedical3();
        }
        return s;
    }



}
