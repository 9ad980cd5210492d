/*
 * Holds the starmap state for the game. Constructing the class loads an XML starmap file and
 * registers the new object as the static instance. The territory, star and system-loading static
 * methods all go through that instance, while clearPlanet works only on static fields.
 * setupTerritories builds seven Territory objects in a fixed order, each with a label, race data,
 * encounter chance, sprite, position and seven level-indexed lists of enemy groups, where a group
 * is a list of enemy name strings. loadSystemsFromStarmap turns child nodes of the loaded XML into
 * CRStarSystem objects, and SetStars and GetStars keep one such list on the instance. Public
 * static fields carry the player's current planet, destination, course flag and map position, and
 * a StarmapManager must be constructed before any instance-backed static method is called.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class StarmapManager : FNode
{

	/// <summary>
	/// Set by each constructor call, so the most recently built StarmapManager is the one every
	/// static accessor uses. It is null until the first one exists, so SetupAllTerritories,
	/// GetTerritories, SetStars, GetStars and loadSystemsFromStarmap throw NullReferenceException
	/// if called earlier.
	/// </summary>
	private static StarmapManager instance;

	/// <summary>
	/// Filled only through SetStars, because loadSystemsFromStarmap returns its list without
	/// storing it here. GetStars therefore returns null until SetStars has run at least once.
	/// </summary>
	private List<CRStarSystem> stars;
	
	/// <summary>
	/// Replaced by a brand-new list on each setupTerritories call, filled in the order human, anoa,
	/// kursha, Kaidun, suna, bashien, terran. GetTerritories hands out this same list object rather
	/// than a copy.
	/// </summary>
	private List<Territory> territories;

    /// <summary>
    /// Parsed once in the constructor and re-read by loadSystemsFromStarmap on every call. Changes
    /// to the file on disk after construction are not seen until another StarmapManager is created.
    /// </summary>
    private XmlDocument starmap;

    /// <summary>
    /// A relative file path, so XmlDocument.Load resolves it against the process's current
    /// directory; it is not loaded through Unity's Resources API.
    /// </summary>
    private string file = "Assets/Resources/Levels/starmap.xml";

	/// <summary>
	/// Static, so it outlives any single StarmapManager. clearPlanet sets it back to the empty
	/// string together with atPlanet.
	/// </summary>
	public static string currentPlanet = "";
	/// <summary>
	/// No method in this class assigns or resets it; clearPlanet leaves it untouched.
	/// </summary>
	public static string currentDestination = "";

    /// <summary>
    /// Defaults to false; clearPlanet is the only method in this class that writes it.
    /// </summary>
    public static bool atPlanet;

    /// <summary>
    /// Reset to false by every constructor call, unlike the other static fields, which keep
    /// whatever value an earlier instance or caller left.
    /// </summary>
    public static bool courseSet = false;

    /// <summary>
    /// Defaults to (0, 0); no method in this class writes it.
    /// </summary>
    public static Vector2 currentMapPos;

    /// <summary>
    /// Null by default; no method in this class assigns it.
    /// </summary>
    public static CRStarSystem CurrentStarSystem;

    /// <summary>
    /// Null by default; setupTerritories builds territories but does not pick one for this field.
    /// </summary>
    public static Territory currentTerritory;
    /// <summary>
    /// Registers this object as the static instance first, then parses the whole starmap file, then
    /// clears the course flag.
    /// </summary>
    public StarmapManager()
    {
        instance = this;

        starmap = new XmlDocument();
        // XmlDocument.Load throws if the file cannot be read or is not well-formed XML. By then
        // instance already refers to this object, whose starmap document is still empty.
        starmap.Load(file);
        courseSet = false;
    }



    /// <summary>
    /// Forwards to the registered instance. Calling it again rebuilds all seven territories as new
    /// objects and replaces the list that GetTerritories returned before.
    /// </summary>
    public static void SetupAllTerritories()
    {
        instance.setupTerritories();
    }

    /// <summary>
    /// Builds all seven territories in one pass. For each one it sets label, race data, encounter
    /// chance and sprite, then position, adds it to territories, calls hide() and sets sortZ. It
    /// then fills levelOneEnemies through levelSevenEnemies with enemy groups. Groups are shared by
    /// reference: one List&lt;string&gt; object is often added to several levels, so changing a
    /// group's contents after this method changes it at every level that holds it.
    /// </summary>
    public void setupTerritories()
    {
        territories = new List<Territory>();

        // HUMAN TERRITORY

        Territory humanT = new Territory();

        // The human territory sits at a fixed position of (14, -21), uses encounterChance 80 and
        // carries the isHuman flag.
        humanT.SetLabel("HUMAN");
        humanT.race = "human";
        humanT.encounterChance = 80;
        humanT.isHuman = true;
        humanT.mapLevel = 1;
        humanT.setSprite("humanTerritory");
        humanT.x = 14;
        humanT.y = -21;
        territories.Add(humanT);
        humanT.hide();
        humanT.sortZ = 4;

        humanT.playlist.Add("ambient_human");

        // The human block creates each level list itself with new before its first Add, instead of
        // calling InitilizeLIsts as the other territories do. That is why levelSixEnemies is
        // created here, long before its groups are added near the end of the block.
        humanT.levelSixEnemies = new List<List<string>>();

        // Level one ends with seven groups: humOneA to humOneF here, plus the single-frigate group
        // humThreeB, which is added further down while level three is built.
        humanT.levelOneEnemies = new List<List<string>>();
        List<string> humOneA = new List<string>();
        humOneA.Add("enemy_human_fighter1");
        humanT.levelOneEnemies.Add(humOneA);

        List<string> humOneB = new List<string>();
        humOneB.Add("enemy_human_fighter1");
        humOneB.Add("enemy_human_fighter2");
        humanT.levelOneEnemies.Add(humOneB);

        List<string> humOneC = new List<string>();
        humOneC.Add("enemy_human_fighter1");
        humOneC.Add("enemy_human_fighter1");
        humOneC.Add("enemy_human_fighter2");
        humanT.levelOneEnemies.Add(humOneC);

        List<string> humOneD = new List<string>();
        humOneD.Add("enemy_human_corvette2");
        humanT.levelOneEnemies.Add(humOneD);

        List<string> humOneE = new List<string>();
        humOneE.Add("enemy_human_corvette2");
        humOneE.Add("enemy_human_fighter1");
        humanT.levelOneEnemies.Add(humOneE);

        List<string> humOneF = new List<string>();
        humOneF.Add("enemy_human_corvette2");
        humOneF.Add("enemy_human_corvette");
        humanT.levelOneEnemies.Add(humOneF);

        // Level two ends with nine groups: humTwoA, humTwoB, humTwoH and humTwoC, four level-one
        // groups (humOneA, humOneB, humOneD, humOneE) and humThreeB.
        humanT.levelTwoEnemies = new List<List<string>>();

        List<string> humTwoA = new List<string>();
        humTwoA.Add("enemy_human_fighter1");
        humTwoA.Add("enemy_human_fighter1");
        humTwoA.Add("enemy_human_fighter1");
        humanT.levelTwoEnemies.Add(humTwoA);


        List<string> humTwoB = new List<string>();
        humTwoB.Add("enemy_human_corvette2");
        humTwoB.Add("enemy_human_fighter1");
        humTwoB.Add("enemy_human_fighter2");
        humanT.levelTwoEnemies.Add(humTwoB);


        // humTwoC is filled here but added to level two only after humTwoH, so humTwoH takes the
        // earlier index in levelTwoEnemies.
        List<string> humTwoC = new List<string>();
        humTwoC.Add("enemy_human_corvette2");
        humTwoC.Add("enemy_human_corvette2");
        List<string> humTwoH = new List<string>();
        humTwoH.Add("enemy_human_corvette");
        humTwoH.Add("enemy_human_corvette2");
        humTwoH.Add("enemy_human_fighter1");
        humanT.levelTwoEnemies.Add(humTwoH);

        humanT.levelTwoEnemies.Add(humTwoC);
        humanT.levelTwoEnemies.Add(humOneA);
        humanT.levelTwoEnemies.Add(humOneB);
        humanT.levelTwoEnemies.Add(humOneD);
        humanT.levelTwoEnemies.Add(humOneE);

        // Level three reuses four earlier groups and adds humThreeA, humThreeB and humThreeC,
        // seven groups in all.
        humanT.levelThreeEnemies = new List<List<string>>();
        humanT.levelThreeEnemies.Add(humOneB);
        humanT.levelThreeEnemies.Add(humOneE);
        humanT.levelThreeEnemies.Add(humTwoB);
        humanT.levelThreeEnemies.Add(humTwoC);
        List<string> humThreeA = new List<string>();
        humThreeA.Add("enemy_human_corvette2");
        humThreeA.Add("enemy_human_corvette2");
        humThreeA.Add("enemy_human_fighter2");

        humanT.levelThreeEnemies.Add(humThreeA);
        List<string> humThreeB = new List<string>();
        humThreeB.Add("enemy_human_frigate2");
        humanT.levelThreeEnemies.Add(humThreeB);
        // Adding humThreeB to levels one and two as well puts it in every level from one to five,
        // as humOneE also is.
        humanT.levelOneEnemies.Add(humThreeB);
        humanT.levelTwoEnemies.Add(humThreeB);
        List<string> humThreeC = new List<string>();
        humThreeC.Add("enemy_human_frigate2");
        humThreeC.Add("enemy_human_fighter1");
        humanT.levelThreeEnemies.Add(humThreeC);

        // Level four holds eleven groups: five earlier ones plus humFourA to humFourF. humFourC
        // and humFourD hold the same two names but are separate lists, so each counts as its own
        // entry.
        humanT.levelFourEnemies = new List<List<string>>();
        humanT.levelFourEnemies.Add(humTwoA);
        humanT.levelFourEnemies.Add(humOneE);
        humanT.levelFourEnemies.Add(humTwoC);
        humanT.levelFourEnemies.Add(humThreeB);
        humanT.levelFourEnemies.Add(humThreeC);
        List<string> humFourA = new List<string>();
        humFourA.Add("enemy_human_fighter1");
        humFourA.Add("enemy_human_fighter1");
        humFourA.Add("enemy_human_fighter1");
        humFourA.Add("enemy_human_fighter2");
        humanT.levelFourEnemies.Add(humFourA);
        List<string> humFourB = new List<string>();
        humFourB.Add("enemy_human_frigate2");
        humFourB.Add("enemy_human_frigate2");
        humanT.levelFourEnemies.Add(humFourB);
        List<string> humFourC = new List<string>();
        humFourC.Add("enemy_human_frigate2");
        humFourC.Add("enemy_human_corvette2");
        humanT.levelFourEnemies.Add(humFourC);
        List<string> humFourD = new List<string>();
        humFourD.Add("enemy_human_frigate2");
        humFourD.Add("enemy_human_corvette2");
        humanT.levelFourEnemies.Add(humFourD);
        List<string> humFourE = new List<string>();
        humFourE.Add("enemy_human_frigate2");
        humFourE.Add("enemy_human_corvette2");
        humFourE.Add("enemy_human_corvette2");
        humanT.levelFourEnemies.Add(humFourE);
        List<string> humFourF = new List<string>();
        humFourF.Add("enemy_human_cruiser");
        humanT.levelFourEnemies.Add(humFourF);

        // Level five starts with all six level-four groups, then five older groups, then the new
        // two-cruiser group humFiveA, twelve entries in total.
        humanT.levelFiveEnemies = new List<List<string>>();
        humanT.levelFiveEnemies.Add(humFourF);
        humanT.levelFiveEnemies.Add(humFourE);
        humanT.levelFiveEnemies.Add(humFourA);
        humanT.levelFiveEnemies.Add(humFourB);
        humanT.levelFiveEnemies.Add(humFourC);
        humanT.levelFiveEnemies.Add(humFourD);
        humanT.levelFiveEnemies.Add(humTwoA);
        humanT.levelFiveEnemies.Add(humOneE);
        humanT.levelFiveEnemies.Add(humTwoC);
        humanT.levelFiveEnemies.Add(humThreeB);
        humanT.levelFiveEnemies.Add(humThreeC);
        List<string> humFiveA = new List<string>();
        humFiveA.Add("enemy_human_cruiser");
        humFiveA.Add("enemy_human_cruiser");
        humanT.levelFiveEnemies.Add(humFiveA);

        // Level six ends with six entries: humSixA (three cruisers), humFiveA, humSixB twice,
        // humSixC and humSixD (six fighter1).
        List<string> humSixA = new List<string>();
        humSixA.Add("enemy_human_cruiser");
        humSixA.Add("enemy_human_cruiser");
        humSixA.Add("enemy_human_cruiser");
        humanT.levelSixEnemies.Add(humSixA);
        humanT.levelSixEnemies.Add(humFiveA);
        List<string> humSixB = new List<string>();
        humSixB.Add("enemy_human_frigate2");
        humSixB.Add("enemy_human_corvette2");
        humSixB.Add("enemy_human_corvette2");
        humSixB.Add("enemy_human_cruiser");
        humanT.levelSixEnemies.Add(humSixB);
        List<string> humSixC = new List<string>();
        humSixC.Add("enemy_human_frigate2");
        humSixC.Add("enemy_human_frigate2");
        humSixC.Add("enemy_human_cruiser");
        humSixC.Add("enemy_human_cruiser");
        List<string> humSixD = new List<string>();
        // This Add goes to humSixC even though humSixD was just declared. humSixC therefore ends
        // with five names, two frigate2 and three cruiser, and humSixD gets only the six fighter1
        // below.
        humSixC.Add("enemy_human_cruiser");
        humSixD.Add("enemy_human_fighter1");
        humSixD.Add("enemy_human_fighter1");
        humSixD.Add("enemy_human_fighter1");
        humSixD.Add("enemy_human_fighter1");
        humSixD.Add("enemy_human_fighter1");
        humSixD.Add("enemy_human_fighter1");
        // humSixB was already added a few lines above, so after this Add it appears twice in
        // levelSixEnemies.
        humanT.levelSixEnemies.Add(humSixB);
        humanT.levelSixEnemies.Add(humSixC);
        humanT.levelSixEnemies.Add(humSixD);

        // Level seven is built only from new groups: five cruisers; one frigate2 with ten
        // fighter1; and a ten-ship mix of one cruiser, two frigate2, three corvette2 and four
        // fighter1.
        humanT.levelSevenEnemies = new List<List<string>>();
        List<string> humSevenA = new List<string>();
        humSevenA.Add("enemy_human_cruiser");
        humSevenA.Add("enemy_human_cruiser");
        humSevenA.Add("enemy_human_cruiser");
        humSevenA.Add("enemy_human_cruiser");
        humSevenA.Add("enemy_human_cruiser");
        List<string> humSevenB = new List<string>();
        humSevenB.Add("enemy_human_frigate2");
        humSevenB.Add("enemy_human_fighter1");
        humSevenB.Add("enemy_human_fighter1");
        humSevenB.Add("enemy_human_fighter1");
        humSevenB.Add("enemy_human_fighter1");
        humSevenB.Add("enemy_human_fighter1");
        humSevenB.Add("enemy_human_fighter1");
        humSevenB.Add("enemy_human_fighter1");
        humSevenB.Add("enemy_human_fighter1");
        humSevenB.Add("enemy_human_fighter1");
        humSevenB.Add("enemy_human_fighter1");
        List<string> humSevenC = new List<string>();
        humSevenC.Add("enemy_human_cruiser");
        humSevenC.Add("enemy_human_frigate2");
        humSevenC.Add("enemy_human_frigate2");
        humSevenC.Add("enemy_human_corvette2");
        humSevenC.Add("enemy_human_corvette2");
        humSevenC.Add("enemy_human_corvette2");
        humSevenC.Add("enemy_human_fighter1");
        humSevenC.Add("enemy_human_fighter1");
        humSevenC.Add("enemy_human_fighter1");
        humSevenC.Add("enemy_human_fighter1");
        humanT.levelSevenEnemies.Add(humSevenA);
        humanT.levelSevenEnemies.Add(humSevenB);
        humanT.levelSevenEnemies.Add(humSevenC);

		// ANOA TERRITORY

		Territory anoaT = new Territory();
        // Anoa's position is derived from its own sprite size, so setSprite has to run before x
        // and y are set. For example, a 300 by 200 sprite gives x = 300 / 2 + 15 = 165 and y =
        // -200 / 2 - 67 = -167.
        anoaT.SetLabel("ANOA");

        anoaT.race = "anoa";
        anoaT.encounterChance = 65;
        anoaT.mapLevel = 1;
        anoaT.isAnoa = true;
        anoaT.setSprite("anoaTerritory");
        anoaT.y = -anoaT.height / 2 - 67;
        anoaT.x = anoaT.width / 2 + 15;
        territories.Add(anoaT);
        anoaT.hide();
        anoaT.sortZ = 4;

        anoaT.playlist.Add("ambient_anoa");


        // From here on each territory calls InitilizeLIsts before its first Add to a level list.
        // An Add on a level list that is still null would throw NullReferenceException.
        anoaT.InitilizeLIsts();

        // anoaOneA to anoaOneD hold one to four fighters and anoaOneE to anoaOneG hold one to
        // three corvettes. anoaOneH to anoaOneL mix corvettes and fighters as 3+1, 2+2, 1+3, 1+2
        // and 1+1.
        List<string> anoaOneA = new List<string>();
        anoaOneA.Add("enemy_anoa_fighter");
        List<string> anoaOneB = new List<string>();
        anoaOneB.Add("enemy_anoa_fighter");
        anoaOneB.Add("enemy_anoa_fighter");
        List<string> anoaOneC = new List<string>();
        anoaOneC.Add("enemy_anoa_fighter");
        anoaOneC.Add("enemy_anoa_fighter");
        anoaOneC.Add("enemy_anoa_fighter");
        List<string> anoaOneD = new List<string>();
        anoaOneD.Add("enemy_anoa_fighter");
        anoaOneD.Add("enemy_anoa_fighter");
        anoaOneD.Add("enemy_anoa_fighter");
        anoaOneD.Add("enemy_anoa_fighter");
        List<string> anoaOneE = new List<string>();
        anoaOneE.Add("enemy_anoa_corvette");
        List<string> anoaOneF = new List<string>();
        anoaOneF.Add("enemy_anoa_corvette");
        anoaOneF.Add("enemy_anoa_corvette");
        List<string> anoaOneG = new List<string>();
        anoaOneG.Add("enemy_anoa_corvette");
        anoaOneG.Add("enemy_anoa_corvette");
        anoaOneG.Add("enemy_anoa_corvette");
        List<string> anoaOneH = new List<string>();
        anoaOneH.Add("enemy_anoa_corvette");
        anoaOneH.Add("enemy_anoa_corvette");
        anoaOneH.Add("enemy_anoa_corvette");
        anoaOneH.Add("enemy_anoa_fighter");
        List<string> anoaOneI = new List<string>();
        anoaOneI.Add("enemy_anoa_corvette");
        anoaOneI.Add("enemy_anoa_corvette");
        anoaOneI.Add("enemy_anoa_fighter");
        anoaOneI.Add("enemy_anoa_fighter");
        List<string> anoaOneJ = new List<string>();
        anoaOneJ.Add("enemy_anoa_corvette");
        anoaOneJ.Add("enemy_anoa_fighter");
        anoaOneJ.Add("enemy_anoa_fighter");
        anoaOneJ.Add("enemy_anoa_fighter");
        List<string> anoaOneK = new List<string>();
        anoaOneK.Add("enemy_anoa_corvette");
        anoaOneK.Add("enemy_anoa_fighter");
        anoaOneK.Add("enemy_anoa_fighter");
        List<string> anoaOneL = new List<string>();
        anoaOneL.Add("enemy_anoa_corvette");
        anoaOneL.Add("enemy_anoa_fighter");

        // The mix shifts upward by level: level one uses A, B, E and L, level two seven groups and
        // level three eight. Level four uses only the mixed groups H to L, and level five uses H,
        // G and D.
        anoaT.levelOneEnemies.Add(anoaOneA);
        anoaT.levelOneEnemies.Add(anoaOneB);
        anoaT.levelOneEnemies.Add(anoaOneE);
        anoaT.levelOneEnemies.Add(anoaOneL);

        anoaT.levelTwoEnemies.Add(anoaOneA);
        anoaT.levelTwoEnemies.Add(anoaOneB);
        anoaT.levelTwoEnemies.Add(anoaOneC);
        anoaT.levelTwoEnemies.Add(anoaOneE);
        anoaT.levelTwoEnemies.Add(anoaOneF);
        anoaT.levelTwoEnemies.Add(anoaOneK);
        anoaT.levelTwoEnemies.Add(anoaOneL);

        anoaT.levelThreeEnemies.Add(anoaOneB);
        anoaT.levelThreeEnemies.Add(anoaOneC);
        anoaT.levelThreeEnemies.Add(anoaOneE);
        anoaT.levelThreeEnemies.Add(anoaOneF);
        anoaT.levelThreeEnemies.Add(anoaOneG);
        anoaT.levelThreeEnemies.Add(anoaOneI);
        anoaT.levelThreeEnemies.Add(anoaOneK);
        anoaT.levelThreeEnemies.Add(anoaOneL);

        anoaT.levelFourEnemies.Add(anoaOneH);
        anoaT.levelFourEnemies.Add(anoaOneI);
        anoaT.levelFourEnemies.Add(anoaOneJ);
        anoaT.levelFourEnemies.Add(anoaOneK);
        anoaT.levelFourEnemies.Add(anoaOneL);


        anoaT.levelFiveEnemies.Add(anoaOneH);
        anoaT.levelFiveEnemies.Add(anoaOneG);
        anoaT.levelFiveEnemies.Add(anoaOneD);


        // The three "Five" groups go only into levels six and seven, not level five. They hold
        // four corvettes, six corvettes, and four corvettes with four fighters.
        List<string> anoaFiveA = new List<string>();
        anoaFiveA.Add("enemy_anoa_corvette");
        anoaFiveA.Add("enemy_anoa_corvette");
        anoaFiveA.Add("enemy_anoa_corvette");
        anoaFiveA.Add("enemy_anoa_corvette");

        List<string> anoaFiveB = new List<string>();
        anoaFiveB.Add("enemy_anoa_corvette");
        anoaFiveB.Add("enemy_anoa_corvette");
        anoaFiveB.Add("enemy_anoa_corvette");
        anoaFiveB.Add("enemy_anoa_corvette");
        anoaFiveB.Add("enemy_anoa_corvette");
        anoaFiveB.Add("enemy_anoa_corvette");

        List<string> anoaFiveC = new List<string>();
        anoaFiveC.Add("enemy_anoa_corvette");
        anoaFiveC.Add("enemy_anoa_corvette");
        anoaFiveC.Add("enemy_anoa_corvette");
        anoaFiveC.Add("enemy_anoa_corvette");
        anoaFiveC.Add("enemy_anoa_fighter");
        anoaFiveC.Add("enemy_anoa_fighter");
        anoaFiveC.Add("enemy_anoa_fighter");
        anoaFiveC.Add("enemy_anoa_fighter");



        anoaT.levelSixEnemies.Add(anoaFiveA);
        anoaT.levelSixEnemies.Add(anoaFiveB);
        anoaT.levelSixEnemies.Add(anoaFiveC);

        // Level seven repeats level six's three groups and then adds anoaSevenA, eight fighters,
        // as a fourth entry.
        anoaT.levelSevenEnemies.Add(anoaFiveA);
        anoaT.levelSevenEnemies.Add(anoaFiveB);
        anoaT.levelSevenEnemies.Add(anoaFiveC);

        List<string> anoaSevenA = new List<string>();

        anoaSevenA.Add("enemy_anoa_fighter");
        anoaSevenA.Add("enemy_anoa_fighter");
        anoaSevenA.Add("enemy_anoa_fighter");
        anoaSevenA.Add("enemy_anoa_fighter");
        anoaSevenA.Add("enemy_anoa_fighter");
        anoaSevenA.Add("enemy_anoa_fighter");
        anoaSevenA.Add("enemy_anoa_fighter");
        anoaSevenA.Add("enemy_anoa_fighter");
        anoaT.levelSevenEnemies.Add(anoaSevenA);


        // KURSHA TERRITORY

        Territory kurshaT = new Territory();
        // Kursha sits at a fixed position of (274, 12) and has the highest encounterChance set in
        // this method, 85.
        kurshaT.SetLabel("KURSHA");
        kurshaT.mapLevel = 1;
        kurshaT.race = "kursha";
        kurshaT.encounterChance = 85;
        kurshaT.setSprite("kurshaTerritory");

        kurshaT.playlist.Add("ambient_kursha");

		kurshaT.y = 12;
		kurshaT.x = 274;


		kurshaT.isKursha = true;
		territories.Add(kurshaT);

        kurshaT.hide();

        kurshaT.sortZ = 4;

        kurshaT.InitilizeLIsts();



        // Kursha groups scale from two fighters (A) and a lone corvette (B), through corvette and
        // frigate mixes, up to a lone cruiser (K) and a cruiser with two frigates (L).
        List<string> kurshaOneA = new List<string>();
        kurshaOneA.Add("enemy_kursha_fighter");
        kurshaOneA.Add("enemy_kursha_fighter");
        List<string> kurshaOneB = new List<string>();
        kurshaOneB.Add("enemy_kursha_corvette");
        List<string> kurshaOneC = new List<string>();
        kurshaOneC.Add("enemy_kursha_corvette");
        kurshaOneC.Add("enemy_kursha_fighter");
        List<string> kurshaOneD = new List<string>();
        kurshaOneD.Add("enemy_kursha_corvette");
        kurshaOneD.Add("enemy_kursha_fighter");
        kurshaOneD.Add("enemy_kursha_fighter");
        List<string> kurshaOneE = new List<string>();
        kurshaOneE.Add("enemy_kursha_corvette");
        kurshaOneE.Add("enemy_kursha_corvette");
        kurshaOneE.Add("enemy_kursha_fighter");
        List<string> kurshaOneF = new List<string>();
        kurshaOneF.Add("enemy_kursha_frigate");
        List<string> kurshaOneG = new List<string>();
        kurshaOneG.Add("enemy_kursha_frigate");
        kurshaOneG.Add("enemy_kursha_frigate");
        List<string> kurshaOneH = new List<string>();
        kurshaOneH.Add("enemy_kursha_frigate");
        kurshaOneH.Add("enemy_kursha_corvette");
        List<string> kurshaOneI = new List<string>();
        kurshaOneI.Add("enemy_kursha_frigate");
        kurshaOneI.Add("enemy_kursha_corvette");
        kurshaOneI.Add("enemy_kursha_corvette");
        List<string> kurshaOneJ = new List<string>();
        kurshaOneJ.Add("enemy_kursha_frigate");
        kurshaOneJ.Add("enemy_kursha_corvette");
        kurshaOneJ.Add("enemy_kursha_fighter");
        kurshaOneJ.Add("enemy_kursha_fighter");
        List<string> kurshaOneK = new List<string>();
        kurshaOneK.Add("enemy_kursha_cruiser");
        List<string> kurshaOneL = new List<string>();
        kurshaOneL.Add("enemy_kursha_cruiser");
        kurshaOneL.Add("enemy_kursha_frigate");
        kurshaOneL.Add("enemy_kursha_frigate");

        kurshaT.levelOneEnemies.Add(kurshaOneA);
        kurshaT.levelOneEnemies.Add(kurshaOneB);
        kurshaT.levelOneEnemies.Add(kurshaOneC);
        kurshaT.levelOneEnemies.Add(kurshaOneF);


        kurshaT.levelTwoEnemies.Add(kurshaOneB);
        kurshaT.levelTwoEnemies.Add(kurshaOneC);
        kurshaT.levelTwoEnemies.Add(kurshaOneD);
        kurshaT.levelTwoEnemies.Add(kurshaOneE);
        kurshaT.levelTwoEnemies.Add(kurshaOneF);
        kurshaT.levelTwoEnemies.Add(kurshaOneH);

        kurshaT.levelThreeEnemies.Add(kurshaOneC);
        kurshaT.levelThreeEnemies.Add(kurshaOneD);
        kurshaT.levelThreeEnemies.Add(kurshaOneF);
        kurshaT.levelThreeEnemies.Add(kurshaOneG);
        kurshaT.levelThreeEnemies.Add(kurshaOneH);
        kurshaT.levelThreeEnemies.Add(kurshaOneI);

        // kurshaOneE is added twice in a row, so level four holds six entries drawn from five
        // distinct groups.
        kurshaT.levelFourEnemies.Add(kurshaOneE);
        kurshaT.levelFourEnemies.Add(kurshaOneE);
        kurshaT.levelFourEnemies.Add(kurshaOneG);
        kurshaT.levelFourEnemies.Add(kurshaOneI);
        kurshaT.levelFourEnemies.Add(kurshaOneJ);
        kurshaT.levelFourEnemies.Add(kurshaOneK);

        kurshaT.levelFiveEnemies.Add(kurshaOneK);
        kurshaT.levelFiveEnemies.Add(kurshaOneL);
        kurshaT.levelFiveEnemies.Add(kurshaOneJ);
        kurshaT.levelFiveEnemies.Add(kurshaOneI);
        kurshaT.levelFiveEnemies.Add(kurshaOneG);
        List<string> kurshaFiveA = new List<string>();
        kurshaFiveA.Add("enemy_kursha_cruiser");
        kurshaFiveA.Add("enemy_kursha_cruiser");
        kurshaFiveA.Add("enemy_kursha_cruiser");
        List<string> kurshaFiveB = new List<string>();
        kurshaFiveB.Add("enemy_kursha_cruiser");
        kurshaFiveB.Add("enemy_kursha_cruiser");
        kurshaFiveB.Add("enemy_kursha_frigate");
        kurshaFiveB.Add("enemy_kursha_frigate");
        kurshaFiveB.Add("enemy_kursha_frigate");
        List<string> kurshaFiveC = new List<string>();
        kurshaFiveC.Add("enemy_kursha_cruiser");
        kurshaFiveC.Add("enemy_kursha_frigate");
        kurshaFiveC.Add("enemy_kursha_frigate");
        kurshaFiveC.Add("enemy_kursha_corvette");
        kurshaFiveC.Add("enemy_kursha_corvette");
        kurshaFiveC.Add("enemy_kursha_corvette");
        kurshaFiveC.Add("enemy_kursha_corvette");
        kurshaT.levelSixEnemies.Add(kurshaFiveC);
        kurshaT.levelSixEnemies.Add(kurshaFiveB);
        kurshaT.levelSixEnemies.Add(kurshaFiveA);
        kurshaT.levelSixEnemies.Add(kurshaOneL);


        // Level seven's new groups are four cruisers; three cruisers with two frigates; and six
        // corvettes. kurshaFiveC is added as the fourth entry.
        List<string> kurshaSevenA = new List<string>();
        kurshaSevenA.Add("enemy_kursha_cruiser");
        kurshaSevenA.Add("enemy_kursha_cruiser");
        kurshaSevenA.Add("enemy_kursha_cruiser");
        kurshaSevenA.Add("enemy_kursha_cruiser");

        List<string> kurshaSevenB = new List<string>();
        kurshaSevenB.Add("enemy_kursha_cruiser");
        kurshaSevenB.Add("enemy_kursha_cruiser");
        kurshaSevenB.Add("enemy_kursha_cruiser");
        kurshaSevenB.Add("enemy_kursha_frigate");
        kurshaSevenB.Add("enemy_kursha_frigate");


        List<string> kurshaSevenC = new List<string>();
        kurshaSevenC.Add("enemy_kursha_corvette");
        kurshaSevenC.Add("enemy_kursha_corvette");
        kurshaSevenC.Add("enemy_kursha_corvette");
        kurshaSevenC.Add("enemy_kursha_corvette");
        kurshaSevenC.Add("enemy_kursha_corvette");
        kurshaSevenC.Add("enemy_kursha_corvette");


        kurshaT.levelSevenEnemies.Add(kurshaSevenA);
        kurshaT.levelSevenEnemies.Add(kurshaSevenB);
        kurshaT.levelSevenEnemies.Add(kurshaSevenC);
        kurshaT.levelSevenEnemies.Add(kurshaFiveC);

        // KAIDUN TERRITORY

        Territory kaidunT = new Territory();
        // Kaidun sits at a fixed position of (368, 182) with encounterChance 70 and the isKaidun
        // flag.
        kaidunT.SetLabel("Kaidun");
        kaidunT.mapLevel = 1;
        kaidunT.race = "KAIDUN";
        kaidunT.isKaidun = true;
        kaidunT.encounterChance = 70;
        kaidunT.setSprite("kaidunTerritory");
        kaidunT.y = 182;
        kaidunT.x = 368;


        territories.Add(kaidunT);
        kaidunT.hide();
        kaidunT.sortZ = 4;

        kaidunT.playlist.Add("ambient_kaidun");

        kaidunT.InitilizeLIsts();

        // Kaidun groups A and B hold one and two corvettes, and C and D one and two fighters. E is
        // a corvette with two fighters, F to J are led by frigates, and K and L by a cruiser.
        List<string> kaidunOneA = new List<string>();
        kaidunOneA.Add("enemy_kaidun_corvette");

        List<string> kaidunOneB = new List<string>();
        kaidunOneB.Add("enemy_kaidun_corvette");
        kaidunOneB.Add("enemy_kaidun_corvette");

        List<string> kaidunOneC = new List<string>();
        kaidunOneC.Add("enemy_kaidun_fighter");

        List<string> kaidunOneD = new List<string>();
        kaidunOneD.Add("enemy_kaidun_fighter");
        kaidunOneD.Add("enemy_kaidun_fighter");

        List<string> kaidunOneE = new List<string>();
        kaidunOneE.Add("enemy_kaidun_corvette");
        kaidunOneE.Add("enemy_kaidun_fighter");
        kaidunOneE.Add("enemy_kaidun_fighter");

        List<string> kaidunOneF = new List<string>();
        kaidunOneF.Add("enemy_kaidun_frigate");

        List<string> kaidunOneG = new List<string>();
        kaidunOneG.Add("enemy_kaidun_frigate");
        kaidunOneG.Add("enemy_kaidun_fighter");
        kaidunOneG.Add("enemy_kaidun_fighter");

        List<string> kaidunOneH = new List<string>();
        kaidunOneH.Add("enemy_kaidun_frigate");
        kaidunOneH.Add("enemy_kaidun_corvette");

        List<string> kaidunOneI = new List<string>();
        kaidunOneI.Add("enemy_kaidun_frigate");
        kaidunOneI.Add("enemy_kaidun_corvette");
        kaidunOneI.Add("enemy_kaidun_corvette");

        List<string> kaidunOneJ = new List<string>();
        kaidunOneJ.Add("enemy_kaidun_frigate");
        kaidunOneJ.Add("enemy_kaidun_frigate");

        List<string> kaidunOneK = new List<string>();
        kaidunOneK.Add("enemy_kaidun_cruiser");

        List<string> kaidunOneL = new List<string>();
        kaidunOneL.Add("enemy_kaidun_cruiser");
        kaidunOneL.Add("enemy_kaidun_frigate");

        // The level lists come out as: one A to C; two A, B, D, E and F; three E, B, F, G and H;
        // four F to K; five K, L, J and I.
        kaidunT.levelOneEnemies.Add(kaidunOneA);
        kaidunT.levelOneEnemies.Add(kaidunOneB);
        kaidunT.levelOneEnemies.Add(kaidunOneC);

        kaidunT.levelTwoEnemies.Add(kaidunOneA);
        kaidunT.levelTwoEnemies.Add(kaidunOneB);
        kaidunT.levelTwoEnemies.Add(kaidunOneD);
        kaidunT.levelTwoEnemies.Add(kaidunOneE);
        kaidunT.levelTwoEnemies.Add(kaidunOneF);

        kaidunT.levelThreeEnemies.Add(kaidunOneE);
        kaidunT.levelThreeEnemies.Add(kaidunOneB);
        kaidunT.levelThreeEnemies.Add(kaidunOneF);
        kaidunT.levelThreeEnemies.Add(kaidunOneG);
        kaidunT.levelThreeEnemies.Add(kaidunOneH);

        kaidunT.levelFourEnemies.Add(kaidunOneF);
        kaidunT.levelFourEnemies.Add(kaidunOneG);
        kaidunT.levelFourEnemies.Add(kaidunOneH);
        kaidunT.levelFourEnemies.Add(kaidunOneI);
        kaidunT.levelFourEnemies.Add(kaidunOneJ);
        kaidunT.levelFourEnemies.Add(kaidunOneK);

        kaidunT.levelFiveEnemies.Add(kaidunOneK);
        kaidunT.levelFiveEnemies.Add(kaidunOneL);
        kaidunT.levelFiveEnemies.Add(kaidunOneJ);
        kaidunT.levelFiveEnemies.Add(kaidunOneI);

        List<string> kaidunFiveA = new List<string>();
        kaidunFiveA.Add("enemy_kaidun_cruiser");
        kaidunFiveA.Add("enemy_kaidun_cruiser");
        kaidunFiveA.Add("enemy_kaidun_fighter");

        List<string> kaidunFiveB = new List<string>();
        kaidunFiveB.Add("enemy_kaidun_cruiser");
        kaidunFiveB.Add("enemy_kaidun_cruiser");
        kaidunFiveB.Add("enemy_kaidun_cruiser");

        List<string> kaidunFiveC = new List<string>();
        kaidunFiveC.Add("enemy_kaidun_frigate");
        kaidunFiveC.Add("enemy_kaidun_cruiser");
        kaidunFiveC.Add("enemy_kaidun_corvette");
        kaidunFiveC.Add("enemy_kaidun_corvette");
        kaidunFiveC.Add("enemy_kaidun_fighter");
        kaidunFiveC.Add("enemy_kaidun_fighter");
        kaidunFiveC.Add("enemy_kaidun_fighter");
        kaidunFiveC.Add("enemy_kaidun_fighter");

        // Level six pairs the three "Five" groups with kaidunOneL. Level seven uses four cruisers,
        // a cruiser leading six fighters, and kaidunFiveC again.
        kaidunT.levelSixEnemies.Add(kaidunFiveA);
        kaidunT.levelSixEnemies.Add(kaidunFiveB);
        kaidunT.levelSixEnemies.Add(kaidunFiveC);
        kaidunT.levelSixEnemies.Add(kaidunOneL);


        List<string> kaidunSevenA = new List<string>();
        kaidunSevenA.Add("enemy_kaidun_cruiser");
        kaidunSevenA.Add("enemy_kaidun_cruiser");
        kaidunSevenA.Add("enemy_kaidun_cruiser");
        kaidunSevenA.Add("enemy_kaidun_cruiser");

        List<string> kaidunSevenC = new List<string>();
        kaidunSevenC.Add("enemy_kaidun_cruiser");
        kaidunSevenC.Add("enemy_kaidun_fighter");
        kaidunSevenC.Add("enemy_kaidun_fighter");
        kaidunSevenC.Add("enemy_kaidun_fighter");
        kaidunSevenC.Add("enemy_kaidun_fighter");
        kaidunSevenC.Add("enemy_kaidun_fighter");
        kaidunSevenC.Add("enemy_kaidun_fighter");

        kaidunT.levelSevenEnemies.Add(kaidunSevenA);
        kaidunT.levelSevenEnemies.Add(kaidunSevenC);
        kaidunT.levelSevenEnemies.Add(kaidunFiveC);


        //SUNA TERRITORY

        Territory sunaT = new Territory();

        // Suna's position (372, -152) also anchors bashien, which is placed further down from
        // suna's x, y, width and height. Moving or resizing suna therefore moves bashien too.
        sunaT.SetLabel("SUNA");
        sunaT.race = "suna";
        sunaT.mapLevel = 1;
        sunaT.isSuna = true;
        sunaT.encounterChance = 55;
        sunaT.setSprite("sunaTerritory");
        sunaT.y = -152;
        sunaT.x = 372;

        territories.Add(sunaT);
        sunaT.hide();
        sunaT.sortZ = 4;
        sunaT.playlist.Add("ambient_suna");
        sunaT.InitilizeLIsts();

        // sunaOneA to sunaOneE hold one to five fighters. sunaOneF to sunaOneK bring in a
        // corvette, a frigate or a cruiser, either alone or with fighters.
        List<string> sunaOneA = new List<string>();
        sunaOneA.Add("enemy_suna_fighter");
        List<string> sunaOneB = new List<string>();
        sunaOneB.Add("enemy_suna_fighter");
        sunaOneB.Add("enemy_suna_fighter");
        List<string> sunaOneC = new List<string>();
        sunaOneC.Add("enemy_suna_fighter");
        sunaOneC.Add("enemy_suna_fighter");
        sunaOneC.Add("enemy_suna_fighter");
        List<string> sunaOneD = new List<string>();
        sunaOneD.Add("enemy_suna_fighter");
        sunaOneD.Add("enemy_suna_fighter");
        sunaOneD.Add("enemy_suna_fighter");
        sunaOneD.Add("enemy_suna_fighter");
        List<string> sunaOneE = new List<string>();
        sunaOneE.Add("enemy_suna_fighter");
        sunaOneE.Add("enemy_suna_fighter");
        sunaOneE.Add("enemy_suna_fighter");
        sunaOneE.Add("enemy_suna_fighter");
        sunaOneE.Add("enemy_suna_fighter");
        List<string> sunaOneF = new List<string>();
        sunaOneF.Add("enemy_suna_corvette");
        List<string> sunaOneG = new List<string>();
        sunaOneG.Add("enemy_suna_corvette");
        sunaOneG.Add("enemy_suna_fighter");
        List<string> sunaOneH = new List<string>();
        sunaOneH.Add("enemy_suna_frigate");
        List<string> sunaOneI = new List<string>();
        sunaOneI.Add("enemy_suna_frigate");
        sunaOneI.Add("enemy_suna_fighter");
        sunaOneI.Add("enemy_suna_fighter");
        List<string> sunaOneJ = new List<string>(); 
        sunaOneJ.Add("enemy_suna_cruiser");
        List<string> sunaOneK = new List<string>();
        sunaOneK.Add("enemy_suna_cruiser");
        sunaOneK.Add("enemy_suna_fighter");
        sunaOneK.Add("enemy_suna_fighter");
        sunaOneK.Add("enemy_suna_fighter");

        sunaT.levelOneEnemies.Add(sunaOneA);
        sunaT.levelOneEnemies.Add(sunaOneB);


        sunaT.levelTwoEnemies.Add(sunaOneB);
        sunaT.levelTwoEnemies.Add(sunaOneC);
        sunaT.levelTwoEnemies.Add(sunaOneD);

        sunaT.levelThreeEnemies.Add(sunaOneC);
        sunaT.levelThreeEnemies.Add(sunaOneD);
        sunaT.levelThreeEnemies.Add(sunaOneE);

        sunaT.levelFourEnemies.Add(sunaOneD);
        sunaT.levelFourEnemies.Add(sunaOneE);

        sunaT.levelFiveEnemies.Add(sunaOneE);

        sunaT.levelOneEnemies.Add(sunaOneF);
        sunaT.levelThreeEnemies.Add(sunaOneF);
        sunaT.levelTwoEnemies.Add(sunaOneF);

        sunaT.levelTwoEnemies.Add(sunaOneG);
        sunaT.levelThreeEnemies.Add(sunaOneG);

        sunaT.levelThreeEnemies.Add(sunaOneH);
        sunaT.levelFourEnemies.Add(sunaOneH);

        sunaT.levelThreeEnemies.Add(sunaOneI);
        sunaT.levelFourEnemies.Add(sunaOneI);
        sunaT.levelFiveEnemies.Add(sunaOneI);

        sunaT.levelFourEnemies.Add(sunaOneJ);
        sunaT.levelFiveEnemies.Add(sunaOneJ);
        sunaT.levelFiveEnemies.Add(sunaOneK);

        List<string> sunaFiveA = new List<string>();
        sunaFiveA.Add("enemy_suna_cruiser");
        sunaFiveA.Add("enemy_suna_cruiser");
        sunaFiveA.Add("enemy_suna_cruiser");

        List<string> sunaFiveB = new List<string>();
        sunaFiveB.Add("enemy_suna_cruiser");
        sunaFiveB.Add("enemy_suna_cruiser");
        sunaFiveB.Add("enemy_suna_fighter");
        sunaFiveB.Add("enemy_suna_fighter");
        sunaFiveB.Add("enemy_suna_fighter");
        sunaFiveB.Add("enemy_suna_fighter");

        List<string> sunaFiveC = new List<string>();
        sunaFiveC.Add("enemy_suna_cruiser");
        sunaFiveC.Add("enemy_suna_frigate");
        sunaFiveC.Add("enemy_suna_frigate");
        sunaFiveC.Add("enemy_suna_frigate");


        // Level six uses three cruisers, two cruisers with four fighters, sunaOneK, and a cruiser
        // with three frigates. Level seven drops sunaOneK and adds sunaSevenA, three cruisers with
        // two frigates.
        sunaT.levelSixEnemies.Add(sunaFiveA);
        sunaT.levelSixEnemies.Add(sunaFiveB);
        sunaT.levelSixEnemies.Add(sunaOneK);
        sunaT.levelSixEnemies.Add(sunaFiveC);

        List<string> sunaSevenA = new List<string>();
        sunaSevenA.Add("enemy_suna_cruiser");
        sunaSevenA.Add("enemy_suna_cruiser");
        sunaSevenA.Add("enemy_suna_cruiser");
        sunaSevenA.Add("enemy_suna_frigate");
        sunaSevenA.Add("enemy_suna_frigate");

        sunaT.levelSevenEnemies.Add(sunaFiveA);
        sunaT.levelSevenEnemies.Add(sunaFiveB);
        sunaT.levelSevenEnemies.Add(sunaFiveC);
        sunaT.levelSevenEnemies.Add(sunaSevenA);


        // Bashien TERRITORY

        Territory bashienT = new Territory();

        bashienT.race = "bashien";
        bashienT.SetLabel("BASHIEN");
        bashienT.mapLevel = 1;
        bashienT.encounterChance = 55;
        bashienT.isSuna = true;
        bashienT.setSprite("bashienTerritory");
        // Both sprites must already be set because their sizes feed this position. If suna were
        // 200 wide and 100 tall and bashien 80 wide, x = 372 + 200 / 2 - 80 / 2 = 432 and y = -152
        // + 100 / 2 = -102.
        bashienT.y = sunaT.y + sunaT.height / 2;
        bashienT.x = sunaT.x + sunaT.width / 2 - bashienT.width / 2;
        territories.Add(bashienT);
        bashienT.sortZ = 4;
        bashienT.hide();
        bashienT.InitilizeLIsts();

        // Bashien groups contain only bashien corvettes, except for one enemy_human_corvette each
        // in bashienOneC and bashienSixA. bashienOneD and bashienOneE hold the same four names as
        // separate lists.
        List<string> bashienOneA = new List<string>();
        bashienOneA.Add("enemy_bashien_corvette");
        List<string> bashienOneB = new List<string>();
        bashienOneB.Add("enemy_bashien_corvette");
        bashienOneB.Add("enemy_bashien_corvette");
        List<string> bashienOneC = new List<string>();
        bashienOneC.Add("enemy_bashien_corvette");
        bashienOneC.Add("enemy_human_corvette");
        bashienOneC.Add("enemy_bashien_corvette");
        List<string> bashienOneD = new List<string>();
        bashienOneD.Add("enemy_bashien_corvette");
        bashienOneD.Add("enemy_bashien_corvette");
        bashienOneD.Add("enemy_bashien_corvette");
        bashienOneD.Add("enemy_bashien_corvette");
        List<string> bashienOneE = new List<string>();
        bashienOneE.Add("enemy_bashien_corvette");
        bashienOneE.Add("enemy_bashien_corvette");
        bashienOneE.Add("enemy_bashien_corvette");
        bashienOneE.Add("enemy_bashien_corvette");

        // Levels one to five each take a growing prefix of groups A to E: level one A to C, level
        // two A to D, and levels three to five all five.
        bashienT.levelOneEnemies.Add(bashienOneA);
        bashienT.levelOneEnemies.Add(bashienOneB);
        bashienT.levelOneEnemies.Add(bashienOneC);

         bashienT.levelTwoEnemies.Add(bashienOneA);
        bashienT.levelTwoEnemies.Add(bashienOneB);
        bashienT.levelTwoEnemies.Add(bashienOneC);
        bashienT.levelTwoEnemies.Add(bashienOneD);

         bashienT.levelThreeEnemies.Add(bashienOneA);
        bashienT.levelThreeEnemies.Add(bashienOneB);
        bashienT.levelThreeEnemies.Add(bashienOneC);
        bashienT.levelThreeEnemies.Add(bashienOneD);
        bashienT.levelThreeEnemies.Add(bashienOneE);

         bashienT.levelFourEnemies.Add(bashienOneA);
        bashienT.levelFourEnemies.Add(bashienOneB);
        bashienT.levelFourEnemies.Add(bashienOneC);
        bashienT.levelFourEnemies.Add(bashienOneD);
        bashienT.levelFourEnemies.Add(bashienOneE);


        bashienT.levelFiveEnemies.Add(bashienOneA);
        bashienT.levelFiveEnemies.Add(bashienOneB);
        bashienT.levelFiveEnemies.Add(bashienOneC);
        bashienT.levelFiveEnemies.Add(bashienOneD);
        bashienT.levelFiveEnemies.Add(bashienOneE);

        List<string> bashienSixA = new List<string>();
        bashienSixA.Add("enemy_bashien_corvette");
        bashienSixA.Add("enemy_bashien_corvette");
        bashienSixA.Add("enemy_human_corvette");
        bashienSixA.Add("enemy_bashien_corvette");
        bashienSixA.Add("enemy_bashien_corvette");
        bashienSixA.Add("enemy_bashien_corvette");

        // Levels six and seven both start with bashienSixA (six corvettes) and bashienOneE; level
        // seven then appends bashienSevenA.
        bashienT.levelSixEnemies.Add(bashienSixA);
        bashienT.levelSixEnemies.Add(bashienOneE);

        bashienT.levelSevenEnemies.Add(bashienSixA);
        bashienT.levelSevenEnemies.Add(bashienOneE);

        // This group mixes four bashien corvettes with names from other races' lists: two
        // enemy_anoa_corvette and one enemy_kaidun_frigate.
        List<string> bashienSevenA = new List<string>();
        bashienSevenA.Add("enemy_bashien_corvette");
        bashienSevenA.Add("enemy_bashien_corvette");
        bashienSevenA.Add("enemy_bashien_corvette");
        bashienSevenA.Add("enemy_bashien_corvette");
        bashienSevenA.Add("enemy_anoa_corvette");
        bashienSevenA.Add("enemy_kaidun_frigate");
        bashienSevenA.Add("enemy_anoa_corvette");
        bashienT.levelSevenEnemies.Add(bashienSevenA);


        // Terran Territory

        Territory terranT = new Territory();

        // Terran is the only territory here with mapLevel 3 and sortZ 5, while the other six use
        // mapLevel 1 and sortZ 4. It is also the only one that sets no race, race flag or playlist
        // entry.
        terranT.SetLabel("TERRAN");
        terranT.mapLevel = 3;
        terranT.setSprite("terranTerritory");

        terranT.x = -155f;
        terranT.y = -160f;
        terranT.encounterChance = 80;

        territories.Add(terranT);
        terranT.sortZ = 5;
        terranT.hide();


        // terranOneA to terranOneF hold one to six terran corvettes. From level two to five, level
        // n takes the groups of n-1, n and n+1 corvettes, so level four gets 3, 4 and 5; level one
        // takes only 1 and 2.
        List<string> terranOneA = new List<string>();
        terranOneA.Add("enemy_terran_corvette");
        List<string> terranOneB = new List<string>();
        terranOneB.Add("enemy_terran_corvette");
        terranOneB.Add("enemy_terran_corvette");
        List<string> terranOneC = new List<string>();
        terranOneC.Add("enemy_terran_corvette");
        terranOneC.Add("enemy_terran_corvette");
        terranOneC.Add("enemy_terran_corvette");
        List<string> terranOneD = new List<string>();
        terranOneD.Add("enemy_terran_corvette");
        terranOneD.Add("enemy_terran_corvette");
        terranOneD.Add("enemy_terran_corvette");
        terranOneD.Add("enemy_terran_corvette");
        List<string> terranOneE = new List<string>();
        terranOneE.Add("enemy_terran_corvette");
        terranOneE.Add("enemy_terran_corvette");
        terranOneE.Add("enemy_terran_corvette");
        terranOneE.Add("enemy_terran_corvette");
        terranOneE.Add("enemy_terran_corvette");
        List<string> terranOneF = new List<string>();
        terranOneF.Add("enemy_terran_corvette");
        terranOneF.Add("enemy_terran_corvette");
        terranOneF.Add("enemy_terran_corvette");
        terranOneF.Add("enemy_terran_corvette");
        terranOneF.Add("enemy_terran_corvette");
        terranOneF.Add("enemy_terran_corvette");

        // InitilizeLIsts runs after the group lists are built but still before the first Add to a
        // level list, which is the only order the Adds depend on.
        terranT.InitilizeLIsts();

        terranT.levelOneEnemies.Add(terranOneA);
        terranT.levelOneEnemies.Add(terranOneB);

        terranT.levelTwoEnemies.Add(terranOneA);
        terranT.levelTwoEnemies.Add(terranOneB);
        terranT.levelTwoEnemies.Add(terranOneC);

        terranT.levelThreeEnemies.Add(terranOneB);
        terranT.levelThreeEnemies.Add(terranOneC);
        terranT.levelThreeEnemies.Add(terranOneD);

        terranT.levelFourEnemies.Add(terranOneC);
        terranT.levelFourEnemies.Add(terranOneD);
        terranT.levelFourEnemies.Add(terranOneE);

        terranT.levelFiveEnemies.Add(terranOneD);
        terranT.levelFiveEnemies.Add(terranOneE);
        terranT.levelFiveEnemies.Add(terranOneF);

        // Levels six and seven step up to nine and eleven corvettes. terranSixA appears in both
        // levels, and level six also keeps terranOneF.
        List<string> terranSixA = new List<string>();
        terranSixA.Add("enemy_terran_corvette");
        terranSixA.Add("enemy_terran_corvette");
        terranSixA.Add("enemy_terran_corvette");
        terranSixA.Add("enemy_terran_corvette");
        terranSixA.Add("enemy_terran_corvette");
        terranSixA.Add("enemy_terran_corvette");
        terranSixA.Add("enemy_terran_corvette");
        terranSixA.Add("enemy_terran_corvette");
        terranSixA.Add("enemy_terran_corvette");

        terranT.levelSixEnemies.Add(terranSixA);
        terranT.levelSixEnemies.Add(terranOneF);

        List<string> terranSevenA = new List<string>();
        terranSevenA.Add("enemy_terran_corvette");
        terranSevenA.Add("enemy_terran_corvette");
        terranSevenA.Add("enemy_terran_corvette");
        terranSevenA.Add("enemy_terran_corvette");
        terranSevenA.Add("enemy_terran_corvette");
        terranSevenA.Add("enemy_terran_corvette");
        terranSevenA.Add("enemy_terran_corvette");
        terranSevenA.Add("enemy_terran_corvette");
        terranSevenA.Add("enemy_terran_corvette");
        terranSevenA.Add("enemy_terran_corvette");
        terranSevenA.Add("enemy_terran_corvette");

        terranT.levelSevenEnemies.Add(terranSixA);
        terranT.levelSevenEnemies.Add(terranSevenA);


    }

    /// <summary>
    /// Returns the stored list object itself, so a caller that adds or removes territories changes
    /// what later callers see. It is null until setupTerritories has run.
    /// </summary>
    public static List<Territory> GetTerritories()
    {
        return instance.territories;
    }


    /// <summary>
    /// Stores the given reference as it is; GetStars later returns that same list object.
    /// </summary>
    public static void SetStars(List<CRStarSystem> newstars)
    {
        instance.stars = newstars;
    }

	/// <summary>
	/// Returns whatever SetStars last stored, or null if it has not been called on this instance.
	/// </summary>
	public static List<CRStarSystem> GetStars()
	{
		return instance.stars;
	}


    /// <summary>
    /// Touches only static fields, so it works even before any StarmapManager exists.
    /// currentDestination, courseSet and the other statics keep their values.
    /// </summary>
    public static void clearPlanet()
    {
         currentPlanet = "";

        atPlanet = false;
    }
    /// <summary>
    /// Builds a fresh list on each call from the XML parsed in the constructor.
    /// GetElementsByTagName finds every "systems" element anywhere in the document, in document
    /// order. Each child node of each one becomes a new CRStarSystem set up by setupSystemFromNode.
    /// Two systems elements with three and two children give five systems, the first element's
    /// three first. With no systems element the result is an empty list.
    /// </summary>
    public static List<CRStarSystem> loadSystemsFromStarmap()
    {
        List<CRStarSystem> systems = new List<CRStarSystem>();


        foreach (XmlNode rotNodeList in instance.starmap.GetElementsByTagName("systems"))
        {

            // Enumerating an XmlNode walks its ChildNodes, which include comment nodes as well as
            // elements. Each of those nodes is therefore also passed to setupSystemFromNode.
            foreach (XmlNode systemNode in rotNodeList)
            {

                CRStarSystem system = new CRStarSystem();

                system.setupSystemFromNode(systemNode);

				systems.Add(system);
            }

            
        }

        // The list is handed back without being stored on the instance; SetStars is the separate
        // step that keeps a list for GetStars.
        return systems;
    }

}
