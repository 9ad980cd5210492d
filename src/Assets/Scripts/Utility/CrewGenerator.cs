/*
 * Builds Crewmen from a race string. raceClass maps race names, and the older skin-colour names,
 * to a fresh class instance. Those instances are then given a random gender, skin, hair and body
 * sprites, a name, an id, and sometimes a helmet and a start trait. Races without a class are
 * taken finished from MasterItemGenerator. The static name dictionaries are shared and filled on
 * first use, and idCounter keeps counting across every generated crewman. Gender and skin must be
 * set before createBody, because both are part of every segment sprite name.
 */
using System.Collections.Generic;
using UnityEngine;

// Builds crewmen: the race (the race classes, else Races.xml), gender, colours, name, body sprites,
// and the sprites of the armour they wear.
// Sprite names: segmented bodies <race>_<m|f>head_<skin>, <race>_<m|f>torso_<skin>, <race>_<m|f>legs_<skin>,
// hair <race>_hair_<hairColor>, armour <race>_head_<color>, <race>_chestpiece_<color>, <race>_legs_<color>,
// single-sprite bodies <skin>; each followed by _stand, _standturned, _jump, _shootgun, _shootrifle,
// _run1.., _shootrunrifle1.., _shootrungun1.., _use1.., _climb1.., _punch1.., _dead1..
public class CrewGenerator
{

    /// <summary>
    /// Grows by one for each generated id for as long as the class is loaded; it is never reset, so
    /// ids differ even when the random suffix repeats.
    /// </summary>
    private static int idCounter = 0;
    /// <summary>
    /// Keyed by race. These stay null until loadDataToGame runs, and GiveNPCNameBYRace triggers
    /// that load the first time it needs a name.
    /// </summary>
    private static Dictionary<string, string[]> maleNames;
    private static Dictionary<string, string[]> femaleNames;
    private static Dictionary<string, string[]> lastNames;

    /// <summary>
    /// Only humans draw from this list; the chosen value becomes the skin part of their sprite
    /// names, as in human_mhead_tan.
    /// </summary>
    private static string[] humanSkins = { "pink", "tan", "brown", "dark" };
    /// <summary>
    /// Female humans get an "f" in front of the colour ("fred") and male humans use it bare
    /// ("red"), so each gender has its own hair sprite family.
    /// </summary>
    private static string[] humanHair = { "brown", "black", "blonde", "red", "grey" };
    /// <summary>
    /// Anoa always get a gender prefix, "m" or "f", as in "mblue".
    /// </summary>
    private static string[] anoaHair = { "red", "blue", "yellow" };
    /// <summary>
    /// A new random crewman gets one of these, by name, one time in three.
    /// </summary>
    private static string[] startTraits = { "energetic", "lethargic", "fastlearner", "slowlearner", "keeneye", "needsglasses",
        "sharpshooter", "dullshooter", "fastshot", "slowshot", "grabby", "butterfingers", "sturdy", "weak", "greed", "ezmoney" };
    /// <summary>
    /// Armour names for generateArmorByString; a random crewman wears one of them one time in ten.
    /// </summary>
    private static string[] randomHelmets = { "armor_redbandana_helmet", "armor_spelunky_helmet" };

    public CrewGenerator()
    {
    }

    // fills the name lists the generator draws from
    public void loadDataToGame()
    {
        // Fresh dictionaries each call, so calling this again rebuilds the lists instead of adding
        // to them.
        maleNames = new Dictionary<string, string[]>();
        femaleNames = new Dictionary<string, string[]>();
        lastNames = new Dictionary<string, string[]>();
        maleNames["human"] = new string[] { "John", "Marcus", "Ivan", "Kenji", "Omar", "Hector", "Paul", "Viktor", "Leon", "Sam" };
        femaleNames["human"] = new string[] { "Anna", "Maria", "Yuki", "Sofia", "Leila", "Grace", "Nadia", "Ellen", "Ruth", "Mei" };
        lastNames["human"] = new string[] { "Smith", "Ortega", "Petrov", "Tanaka", "Haddad", "Reyes", "Novak", "Ripley", "Chen", "Okafor" };
        maleNames["anoa"] = new string[] { "Ssarak", "Tiksa", "Rrosh", "Kesh" };
        femaleNames["anoa"] = new string[] { "Ssira", "Tissa", "Aresh", "Lisska" };
        lastNames["anoa"] = new string[] { "of the Light", "Bytez", "Hand-of-Ancestors", "Longtooth" };
        maleNames["kaidun"] = new string[] { "Klik", "Tchak", "Zzor", "Krrit" };
        femaleNames["kaidun"] = new string[] { "Kiri", "Tcha", "Zzeri", "Klaa" };
        lastNames["kaidun"] = new string[] { "Faithful", "Shellborn", "Clackson", "Holyclaw" };
        maleNames["kursha"] = new string[] { "Vaalu", "Oshk", "Thrum", "Qel" };
        femaleNames["kursha"] = new string[] { "Vaala", "Oshka", "Thera", "Qela" };
        lastNames["kursha"] = new string[] { "Deepwater", "Inkveil", "Tidelord", "Coil" };
        maleNames["suna"] = new string[] { "Fern", "Basil", "Rowan", "Cedar" };
        femaleNames["suna"] = new string[] { "Lily", "Ivy", "Rose", "Clover" };
        lastNames["suna"] = new string[] { "Sprout", "Greenleaf", "Bloom", "Rootwell" };
        maleNames["bashien"] = new string[] { "Bruno", "Grizz", "Ursel", "Kodi" };
        femaleNames["bashien"] = new string[] { "Bera", "Ursa", "Honey", "Kodia" };
        lastNames["bashien"] = new string[] { "Fuzzwell", "Bigpaw", "Clawson", "Dens" };
        maleNames["sholdro"] = new string[] { "Ohm", "Vol", "Aur", "Zeph" };
        // Both genders share one array instance, so the gender roll makes no difference to the
        // first name.
        femaleNames["sholdro"] = maleNames["sholdro"];
        lastNames["sholdro"] = new string[] { "", "the Bright", "the Calm", "of the Aura" };
        maleNames["robot"] = new string[] { "RX", "KT", "MU", "ZN" };
        femaleNames["robot"] = maleNames["robot"];
        lastNames["robot"] = new string[] { "-01", "-77", "-404", "-1986" };
        maleNames["drone"] = new string[] { "Drone", "Unit", "Node", "Proxy" };
        femaleNames["drone"] = maleNames["drone"];
        lastNames["drone"] = new string[] { "A1", "B7", "C3", "D9" };
        maleNames["dronecopter"] = new string[] { "Quad", "Rotor", "Copter", "Hover" };
        femaleNames["dronecopter"] = maleNames["dronecopter"];
        lastNames["dronecopter"] = new string[] { "One", "Two", "Three", "Four" };
    }

    /// <summary>
    /// Random.Range with ints excludes its upper bound, so the index runs from 0 to Length-1 and
    /// each entry is equally likely; the list must not be empty.
    /// </summary>
    private static string pick(string[] list)
    {
        return list[Random.Range(0, list.Length)];
    }

    // the race class of a race name; old saves hold the skin colour instead of the race
    private static Crewmen raceClass(string str)
    {
        // Each call returns a new instance, and the old skin-colour names lead to the same class
        // as the race name, so "green" and "anoa" both give an Anoa.
        switch (str)
        {
            case "human": return new Human();
            case "anoa": case "green": return new Anoa();
            case "kaidun": case "orange": return new Kaidun();
            case "kursha": case "red": return new Kursha();
            case "suna": return new Suna();
            case "bashien": return new Bashien();
            case "sholdro": return new Sholdro();
            case "robot": return new Robot();
            case "drone": return new Drones();
            case "dronecopter": case "quad": return new Quad();
        }
        // Null tells the callers to try the race data instead.
        return null;
    }

    // races without a class come from Races.xml, already finished
    private static Crewmen raceFromData(string str)
    {
        if (str == null || str == "")
        {
            return null;
        }
        return MasterItemGenerator.GetCrewmanByString(str);
    }

    /// <summary>
    /// Used when a race string is read back. Class races get only a name here; data races come back
    /// as the data built them; a string that matches neither, including null or empty, gives a bare
    /// Crewmen with no name or body.
    /// </summary>
    public static Crewmen generateRaceObjectFromString(string str)
    {
        Crewmen c = raceClass(str);
        if (c != null)
        {
            // gender and body are set by the caller (a save holds them)
            GiveNPCNameBYRace(c);
            return c;
        }
        c = raceFromData(str);
        if (c == null)
        {
            return new Crewmen();
        }
        return c;
    }

    // a random crewman of a race, body and all; null if the race is unknown
    private static Crewmen randomCrewman(string race)
    {
        // Data races skip everything below, so they get no random gender, body, id, helmet, HP
        // roll or trait from this method.
        Crewmen c = raceClass(race);
        if (c == null)
        {
            return raceFromData(race);
        }
        // Gender comes first because the hair prefix, the name list and the m/f in the sprite
        // names all read it; skin comes before the body for the same reason.
        setRandomGender(c);
        setRandomSkinColor(c);
        createRandomBody(c);
        GiveNPCNameBYRace(c);
        generateID(c);
        // An empty string means the roll failed and no helmet is given.
        string st = rollForRandomHelmet();
        if (st != "")
        {
            c.swapHelmet(MasterItemGenerator.generateArmorByString(st, 0));
        }
        // Random.Range(0, 15) returns 0 to 14, so base HP is 30 to 44. The original and current HP
        // are set to the same value, so the crewman starts at full health.
        int baseHP = 30 + Random.Range(0, 15);
        c.SetHpOriginal(baseHP);
        c.setHealth(baseHP);
        Trait t = getRandomStartTrait();
        if (t != null)
        {
            c.addTrait(t);
        }
        // For example, "Anna Ortega". The text is built after the name is set, so it matches the
        // name.
        c.hoverInfo = c.firstName + " " + c.lastName;
        return c;
    }

    public static Crewmen createRandomCrewmen(string race)
    {
        return randomCrewman(race);
    }

    // hireable crewmen come with some skill already
    public static Crewmen createRandomHireableCrewmen(string race)
    {
        // A null result means the race was found neither as a class nor in the data, and that null
        // is passed on to the caller.
        Crewmen c = randomCrewman(race);
        if (c == null)
        {
            return null;
        }
        // Only crewmen that can level up get a head start. Each of the four stats and the rep
        // level is drawn from 0 to 2, so a hire can start with up to 2 in each.
        if (c.canLevelUp)
        {
            c.setStats(Random.Range(0, 3), Random.Range(0, 3), Random.Range(0, 3), Random.Range(0, 3));
            c.SetRepLevel(Random.Range(0, 3));
        }
        return c;
    }

    /// <summary>
    /// These shortcuts differ only in the race string they pass.
    /// </summary>
    public static Crewmen generateRandomHuman() { return randomCrewman("human"); }
    public static Crewmen generateRandomAnoa() { return randomCrewman("anoa"); }
    public static Crewmen generateRandomKaidun() { return randomCrewman("kaidun"); }
    public static Crewmen generateRandomKursha() { return randomCrewman("kursha"); }
    public static Crewmen generateRandomSuna() { return randomCrewman("suna"); }
    public static Crewmen GenerateRandomDroneCopter() { return randomCrewman("dronecopter"); }

    // unique characters, known by their id
    public static Crewmen generateSpecialNPC(string str)
    {
        Crewmen c = null;
        // The dogs are a plain Crewmen with a single sprite named by skinColor ("blackdog" or
        // "dog") and no armour, guns or captaincy.
        if (str == "blackdog" || str == "yellowdog")
        {
            c = new Crewmen();
            c.skinColor = str == "blackdog" ? "blackdog" : "dog";
            c.canEquipArmor = false;
            c.canEquipGuns = false;
            c.canBeCaptain = false;
            c.isMale = true;
            // SingleSpriteBody has to run first, because singleSprite exists only after it. The
            // sprite is then moved 8 units down after setGraphics.
            SingleSpriteBody(c);
            c.setGraphics();
            c.singleSprite.y -= 8f;
            c.SetHpOriginal(50f);
            c.setHealth(50f);
            c.firstName = str == "blackdog" ? "Black" : "Yellow";
            c.lastName = "Dog";
        }
        else if (str == "internetjanitor")
        {
            // An empty hairColor makes createBody skip the hair segment, so this character has no
            // hair.
            c = new Human();
            c.isMale = true;
            c.skinColor = "pink";
            c.hairColor = "";
            createBody(c);
            c.SetHpOriginal(40f);
            c.setHealth(40f);
            c.addTrait(new Trait_IJ());
            c.firstName = "Internet";
            c.lastName = "Janitor";
        }
        else if (str == "iraelas")
        {
            c = new Anoa();
            c.isFemale = true;
            // The "f" prefix follows the anoa hair pattern, so createBody looks up the
            // anoa_hair_fblue sprites.
            c.hairColor = "fblue";
            createBody(c);
            c.SetHpOriginal(45f);
            c.setHealth(45f);
            c.firstName = "Iraelas";
            c.lastName = "";
        }
        else
        {
            // Any other id is treated as a race name. An unknown race falls back to a human, so c
            // is not null when the id is assigned below.
            c = createRandomHireableCrewmen(str);
            if (c == null)
            {
                c = createRandomHireableCrewmen("human");
            }
        }
        // Every branch ends with the given id, which replaces the generated id that a random
        // crewman already had.
        c.id = str;
        c.hoverInfo = c.firstName + " " + c.lastName;
        return c;
    }

    // turns an NPC into a random crewman of a race
    public static void genearteRandomCrewmenFromCrewmenObject(Crewmen npc, string race)
    {
        // A throwaway instance supplies the race's fields, so the npc object itself is kept and
        // only its look and name change; an unknown race becomes a Human.
        Crewmen r = raceClass(race);
        if (r == null)
        {
            r = new Human();
        }
        npc.race = r.race;
        npc.skinColor = r.skinColor;
        npc.isSingleSprite = r.isSingleSprite;
        npc.faceString = r.faceString;
        npc.facePosition = r.facePosition;
        npc.useColorData = r.useColorData;
        npc.runSpeed = r.runSpeed;
        npc.usesBlood = r.usesBlood;
        // These are the same steps as in randomCrewman, in the same order, but without a new id,
        // helmet, HP or trait.
        setRandomGender(npc);
        setRandomSkinColor(npc);
        createRandomBody(npc);
        GiveNPCNameBYRace(npc);
    }

    public static void setRandomGender(Crewmen c)
    {
        // Random.Range(0, 2) returns 0 or 1, so each gender has an even chance. Both flags are
        // written, so exactly one of them is true afterwards.
        bool male = Random.Range(0, 2) == 0;
        c.isMale = male;
        c.isFemale = !male;
    }

    public static void setRandomSkinColor(Crewmen c)
    {
        // Humans always get a new skin. Other races keep the skin they have, or use the race name
        // when it is empty; a kaidun then gets sprites like kaidun_mhead_kaidun.
        if (c.race == "human")
        {
            c.skinColor = pick(humanSkins);
        }
        else if (c.skinColor == null || c.skinColor == "")
        {
            c.skinColor = c.race;
        }
    }

    // random hair for the races that have it, then the body
    public static void createRandomBody(Crewmen c)
    {
        // Cleared first, so races without hair and bald men end up with none.
        c.hairColor = "";
        // Women always get hair. Men get hair unless Random.Range(0, 10) returns 0, so 9 in 10 of
        // them have it.
        if (c.race == "human" && (c.isFemale || Random.Range(0, 10) > 0))
        {
            c.hairColor = (c.isFemale ? "f" : "") + pick(humanHair);
        }
        else if (c.race == "anoa")
        {
            c.hairColor = (c.isFemale ? "f" : "m") + pick(anoaHair);
        }
        createBody(c);
    }

    public static void GiveNPCNameBYRace(Crewmen c)
    {
        if (maleNames == null)
        {
            new CrewGenerator().loadDataToGame();
        }
        // A race with no name lists, such as one from the data, gets human names.
        string race = maleNames.ContainsKey(c.race) ? c.race : "human";
        c.firstName = pick(c.isFemale ? femaleNames[race] : maleNames[race]);
        c.lastName = pick(lastNames[race]);
    }

    public static void generateID(Crewmen c)
    {
        // The counter grows before it is used, so the first id looks like "humancrewman1_"
        // followed by a random number from 0 to 99999.
        idCounter++;
        c.id = c.race + "crewman" + idCounter + "_" + Random.Range(0, 100000);
    }

    public static string rollForRandomHelmet()
    {
        if (Random.Range(0, 10) == 0)
        {
            return pick(randomHelmets);
        }
        return "";
    }

    public static Trait getRandomStartTrait()
    {
        // Comes up one time in three; the other two times there is no trait.
        if (Random.Range(0, 3) == 0)
        {
            return MasterItemGenerator.GenerateTraitFromString(pick(startTraits));
        }
        return null;
    }

    public static Trait generateTraitFromString(string str)
    {
        return MasterItemGenerator.GenerateTraitFromString(str);
    }

    /// <summary>
    /// Frames are numbered from 1. frames("human_mlegs_tan_run", 6) looks up human_mlegs_tan_run1
    /// through human_mlegs_tan_run6.
    /// </summary>
    private static FAtlasElement[] frames(string prefix, int count)
    {
        FAtlasElement[] f = new FAtlasElement[count];
        for (int i = 0; i < count; i++)
        {
            f[i] = Futile.atlasManager.GetElementWithName(prefix + (i + 1));
        }
        return f;
    }

    // gives a segment every animation of the sprite family prefix
    private static void setupSegment(CrewSpriteSegment s, string prefix)
    {
        // The frame counts are fixed for every sprite family: run 6, shoot-run 6 each, use 4,
        // climb 6, punch 5, dead 6. Each family needs all of these names.
        s.stand = Futile.atlasManager.GetElementWithName(prefix + "_stand");
        s.standturned = Futile.atlasManager.GetElementWithName(prefix + "_standturned");
        s.jump = Futile.atlasManager.GetElementWithName(prefix + "_jump");
        s.shootgun = Futile.atlasManager.GetElementWithName(prefix + "_shootgun");
        s.shootrifle = Futile.atlasManager.GetElementWithName(prefix + "_shootrifle");
        s.run = frames(prefix + "_run", 6);
        s.shootrunrifle = frames(prefix + "_shootrunrifle", 6);
        s.shootrungun = frames(prefix + "_shootrungun", 6);
        s.use = frames(prefix + "_use", 4);
        s.climb = frames(prefix + "_climb", 6);
        s.punch = frames(prefix + "_punch", 5);
        s.dead = frames(prefix + "_dead", 6);
        // The segment starts in its standing pose.
        s.setElement(s.stand);
    }

    private static string gender(Crewmen c)
    {
        // Anything that is not marked female, including a crewman with neither flag set, uses the
        // male sprites.
        return c.isFemale ? "f" : "m";
    }

    /// <summary>
    /// Missing segments are allowed, so a first build has nothing to remove.
    /// </summary>
    private static void remove(CrewSpriteSegment s)
    {
        if (s != null)
        {
            s.RemoveFromContainer();
        }
    }

    /// <summary>
    /// The segment is not added to the crewman here; createBody adds it and places it relative to
    /// the head.
    /// </summary>
    public static void createHair(Crewmen c)
    {
        CrewSpriteSegment hair = new CrewSpriteSegment();
        setupSegment(hair, c.race + "_hair_" + c.hairColor);
        c.hairOrAccessory = hair;
    }

    // builds (or rebuilds) the body of a crewman from race, gender, skin and hair
    public static void createBody(Crewmen c)
    {
        // Single-sprite bodies skip the head, torso, legs and hair segments entirely.
        if (c.isSingleSprite)
        {
            SingleSpriteBody(c);
        }
        else
        {
            // The old segments are removed first so that a rebuild does not stack a second body on
            // the first. hairOrAccessory is cleared so that a crewman without hair ends up with no
            // hair segment.
            remove(c.head);
            remove(c.torso);
            remove(c.legs);
            remove(c.hairOrAccessory);
            c.hairOrAccessory = null;
            string g = gender(c);
            c.legs = new CrewSpriteSegment();
            setupSegment(c.legs, c.race + "_" + g + "legs_" + c.skinColor);
            c.legs.isLegs = true;
            c.AddChild(c.legs);
            // The head is at sortZ 1, the legs at 2, the torso at 3, and the hair at one above the
            // head, which is 2.
            c.legs.sortZ = 2f;
            c.torso = new CrewSpriteSegment();
            setupSegment(c.torso, c.race + "_" + g + "torso_" + c.skinColor);
            c.torso.isTorso = true;
            c.AddChild(c.torso);
            c.torso.sortZ = 3f;
            c.head = new CrewSpriteSegment();
            setupSegment(c.head, c.race + "_" + g + "head_" + c.skinColor);
            c.head.isHead = true;
            c.AddChild(c.head);
            c.head.sortZ = 1f;
            // "x" is "none" in the NPC data of the maps
            if (c.hairColor != null && c.hairColor != "" && c.hairColor != "x")
            {
                createHair(c);
                c.AddChild(c.hairOrAccessory);
                c.hairOrAccessory.sortZ = c.head.sortZ + 1f;
            }
        }
        // Graphics are set only for a crewman that has no icon yet, so a rebuild keeps the icon it
        // already has.
        if (c.GetIcon() == null)
        {
            c.setGraphics();
        }
    }

    // one sprite for the whole body, named by the skin colour
    public static void SingleSpriteBody(Crewmen c)
    {
        // Marking the crewman single-sprite sends later createBody calls down this path. The
        // sprite family is the skin colour itself, so "dog" gives dog_stand.
        remove(c.singleSprite);
        c.isSingleSprite = true;
        c.singleSprite = new CrewSpriteSegment();
        setupSegment(c.singleSprite, c.skinColor);
        c.AddChild(c.singleSprite);
        c.singleSprite.sortZ = 2f;
    }

    /// <summary>
    /// Armour sprites use the segment's colorName, so a human with colorName "red" gets
    /// human_head_red_stand and the other poses.
    /// </summary>
    public static void generateSpecificHelmetToSpriteSegement(CrewSpriteSegment s, string race)
    {
        setupSegment(s, race + "_head_" + s.colorName);
    }

    public static void generateSpecificShirtToSpriteSegement(CrewSpriteSegment s, string race)
    {
        setupSegment(s, race + "_chestpiece_" + s.colorName);
    }

    public static void generateSpecificLegsForSpriteSegment(CrewSpriteSegment s, string race)
    {
        setupSegment(s, race + "_legs_" + s.colorName);
    }

    /// <summary>
    /// Visibility is copied separately after the clone. The target segment is returned so that
    /// callers can cast a CrewArmor back.
    /// </summary>
    private static CrewSpriteSegment cloneSegment(CrewSpriteSegment s, CrewSpriteSegment into, CRactor to)
    {
        into.CloneFromOtherComponent(s);
        into.isVisible = s.isVisible;
        to.AddChild(into);
        return into;
    }

    // a copy of how an actor looks, for portraits
    public static CRactor CloneActor(CRactor a)
    {
        CRactor c = new CRactor();
        c.race = a.race;
        c.isSingleSprite = a.isSingleSprite;
        // The plain sprite is shown only when the source has no single sprite and no head, so it
        // does not show under the cloned body segments.
        if (a.HasSprite())
        {
            c.setSprite(a.getSpriteString());
            c.setIsVisible(a.singleSprite == null && a.head == null);
        }
        // Each part is copied only if the source has it. Armour is cloned into a new CrewArmor so
        // the cast succeeds, and the parts are added in this order: body, hair, then armour.
        if (a.singleSprite != null)
        {
            c.singleSprite = cloneSegment(a.singleSprite, new CrewSpriteSegment(), c);
        }
        if (a.legs != null)
        {
            c.legs = cloneSegment(a.legs, new CrewSpriteSegment(), c);
        }
        if (a.torso != null)
        {
            c.torso = cloneSegment(a.torso, new CrewSpriteSegment(), c);
        }
        if (a.head != null)
        {
            c.head = cloneSegment(a.head, new CrewSpriteSegment(), c);
        }
        if (a.hairOrAccessory != null)
        {
            c.hairOrAccessory = cloneSegment(a.hairOrAccessory, new CrewSpriteSegment(), c);
        }
        if (a.leggings != null)
        {
            c.leggings = (CrewArmor)cloneSegment(a.leggings, new CrewArmor(), c);
        }
        if (a.chestpeice != null)
        {
            c.chestpeice = (CrewArmor)cloneSegment(a.chestpeice, new CrewArmor(), c);
        }
        if (a.headpeice != null)
        {
            c.headpeice = (CrewArmor)cloneSegment(a.headpeice, new CrewArmor(), c);
        }
        return c;
    }
}
