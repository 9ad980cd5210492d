/*
 * Holds game-wide progress in static fields: seven reputation counters, the DY counter, the game
 * clock, 26 quest item flags, the map level, and several progress sets stored as strings. The key
 * ring and unique ids are '*'-terminated lists, planet zone levels are "name=level*" pairs, and
 * completed planets and events are space-separated. Resource timestamps are a list of "planet=..."
 * strings, with one entry per planet. The set and load methods fill this state from
 * SaveDataManager or from strings passed in, and the getters return the raw values. The clear
 * methods reset each part on its own, so a new game has to call each one it needs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StatsAndModiferManager : FNode
{
	private static int DY;

	private static int AnoaRep;

	private static int KaidunRep;

	private static int KurshaRep;

	private static int HumanRep;

	private static int PirateRep;

	private static int SunaRep;

	private static int BashienRep;

	public static string version = "null";

	private static bool hastwohundredk;

	public static int lastSaveUsed = 4;

	public static string id = "";

	public static bool lockREsourcesUsed;

	private static int mapLevel;

	private static string completedPlanets = "";

	private static string completedEvents = "";

	public static bool tutorialComplete;

	/// <summary>
	/// Each entry is keyed by the text before its first '='. addPlanetResourceTimeStamp keeps one
	/// entry per key by replacing the old one.
	/// </summary>
	private static List<string> levelResourceTimeStamps = new List<string>();

	public static List<string> visitedWorlds;

	/// <summary>
	/// Indexed by QuestItem.logIndex, where 0 means not yet found and 1 means found. It stays null
	/// until SetupQuestItemsBlank runs, and GetQuestItems and AddQuestItem call that on demand.
	/// </summary>
	private static int[] questItems;

	private static string planetZoneData = "";

	private static string keyRing = "";

	private static string uniqueIds = "";

	public static float timeSECONDS;

	public static int timeMINUTES;

	public static int timeHOURS;

	public static int timeDAYS;

	private static bool poweredDown;

	private float gameStartTime;

	public static int getPirateRep()
	{
		return PirateRep;
	}

	public static string GetTimeString()
	{
		// Builds "days-hours-minutes-seconds", which is the format SetTime parses. Seconds is a
		// float, so a value such as "2-5-30-12.5" can appear.
		return timeDAYS + "-" + timeHOURS + "-" + timeMINUTES + "-" + timeSECONDS;
	}

	// game minutes from one time of the game's clock (days, hours, minutes) to a later one
	public static int MinutesBetween(int days, int hours, int minutes, int toDays, int toHours, int toMinutes)
	{
		// Worked example: from day 1 23:50 to day 2 0:10 gives ((2-1)*24 + 0 - 23)*60 + 10 - 50 =
		// 60 - 40 = 20 minutes.
		return ((toDays - days) * 24 + toHours - hours) * 60 + toMinutes - minutes;
	}

	public static bool MouseOnScreen()
	{
		Vector2 localMousePosition = Futile.stage.GetLocalMousePosition();
		// The stage is centred on the origin, so the cursor counts as on screen only inside
		// ±halfWidth and ±halfHeight, and only while the application has focus.
		if (localMousePosition.x >= (float)(-Futile.screen.halfWidth) && localMousePosition.x <= (float)Futile.screen.halfWidth && localMousePosition.y >= (float)(-Futile.screen.halfHeight) && localMousePosition.y <= (float)Futile.screen.halfHeight && Application.isFocused)
		{
			return true;
		}
		return false;
	}

	public static void SetTime(string timestring)
	{
		// The input must have at least four '-' parts, or the array index throws. Non-numeric
		// parts make the Parse calls throw.
		string[] array = timestring.Split('-');
		timeDAYS = int.Parse(array[0]);
		timeHOURS = int.Parse(array[1]);
		timeMINUTES = int.Parse(array[2]);
		timeSECONDS = float.Parse(array[3]);
	}

	public static void ClearTime()
	{
		timeSECONDS = 0f;
		timeMINUTES = 0;
		timeHOURS = 0;
		timeDAYS = 0;
	}

	// The game clock runs with each scene's update, and stands still while the game is paused.
	public static void UpdateTime()
	{
		if (PauseManager.pause || PauseManager.tacticalPause)
		{
			return;
		}
		timeSECONDS += Time.deltaTime;
		// Each unit carries over at most once per call, cascading in the same call. For example,
		// 23:59 with 59 s plus 2 s becomes the next day at 0:00 with 1 s.
		if (timeSECONDS >= 60f)
		{
			timeSECONDS -= 60f;
			timeMINUTES++;
		}
		if (timeMINUTES >= 60)
		{
			timeMINUTES -= 60;
			timeHOURS++;
		}
		if (timeHOURS >= 24)
		{
			timeHOURS -= 24;
			timeDAYS++;
		}
	}

	public static void RandomID()
	{
		// Appends to the current id instead of replacing it, so clear id first to get a single
		// "n-n-n" value.
		id = id + UnityEngine.Random.Range(0, 1000) + "-" + UnityEngine.Random.Range(0, 100) + "-" + UnityEngine.Random.Range(0, 1000);
	}

	public static void SetQuestItems(int[] a)
	{
		// The flags are always reset to 26 zeros first, so a null input leaves every flag cleared.
		// A longer input is cut to 26 entries and a shorter one is padded with 0.
		SetupQuestItemsBlank();
		if (a != null)
		{
			for (int i = 0; i < questItems.Length; i++)
			{
				if (i < a.Length)
				{
					questItems[i] = a[i];
				}
				else
				{
					questItems[i] = 0;
				}
			}
		}
	}

	/// <summary>
	/// Creates the list lazily and ignores duplicates. ClearPlanetsVisited sets it back to null,
	/// and VisitedWorld treats null as no worlds visited.
	/// </summary>
	public static void AddVisitedWorld(string str)
	{
		if (visitedWorlds == null)
		{
			visitedWorlds = new List<string>();
		}
		for (int i = 0; i < visitedWorlds.Count; i++)
		{
			if (str == visitedWorlds[i])
			{
				return;
			}
		}
		visitedWorlds.Add(str);
	}

	public static bool VisitedWorld(string str)
	{
		if (visitedWorlds != null)
		{
			for (int i = 0; i < visitedWorlds.Count; i++)
			{
				if (visitedWorlds[i] == str)
				{
					return true;
				}
			}
		}
		return false;
	}

	public static float sensorRange()
	{
		return 30f;
	}

	public static string getUniqueIDs()
	{
		return uniqueIds;
	}

	public static string getkeyringData()
	{
		return keyRing;
	}

	public static void SetupQuestItemsBlank()
	{
		questItems = new int[26];
		for (int i = 0; i < 26; i++)
		{
			questItems[i] = 0;
		}
	}

	public static void SetMapLevelTotal(int i)
	{
		mapLevel = i;
	}

	public static int[] GetQuestItems()
	{
		if (questItems == null)
		{
			SetupQuestItemsBlank();
		}
		return questItems;
	}

	/// <summary>
	/// Only the first pickup of each log index marks the flag, adds a UI_Log to the given screen at
	/// sortZ 100, and shows that entry. Indices 10, 14 and 25 also report an achievement through
	/// SteamConnector. logIndex must be between 0 and 25, or the array index throws.
	/// </summary>
	public static void AddQuestItem(QuestItem item, FContainer screen)
	{
		if (questItems == null)
		{
			SetupQuestItemsBlank();
		}
		if (questItems[item.logIndex] == 0)
		{
			questItems[item.logIndex] = 1;
			UI_Log uI_Log = new UI_Log();
			uI_Log.sortZ = 100f;
			screen.AddChild(uI_Log);
			UI_Log.setIndexAtItem(item.logIndex);
			if (item.logIndex == 10)
			{
				SteamConnector.SetAchievements("achievement_19");
			}
			else if (item.logIndex == 14)
			{
				SteamConnector.SetAchievements("achievement_20");
			}
			else if (item.logIndex == 25)
			{
				SteamConnector.SetAchievements("achievement_21");
			}
		}
	}

	public static void setkeyringData(string str)
	{
		keyRing = str;
	}

	public static void clearKeyring()
	{
		keyRing = "";
	}

	public static void clearREp()
	{
		HumanRep = 0;
		AnoaRep = 0;
		PirateRep = 0;
		KurshaRep = 0;
		KaidunRep = 0;
		SunaRep = 0;
		BashienRep = 0;
	}

	public static void clearUniqueIds()
	{
		uniqueIds = "";
	}

	public static void addKeyToKeyring(string str)
	{
		// The key ring is stored as "a*b*", so the split includes a trailing empty part. A key
		// that is already present is not added again.
		string[] array = keyRing.Split('*');
		string text = str + "*";
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i] == str)
			{
				Debug.Log("the key was the same");
				return;
			}
		}
		keyRing += text;
	}

	public static void addIDtoUniqueIds(string str)
	{
		// Uses the same '*'-terminated format and duplicate check as addKeyToKeyring.
		string[] array = uniqueIds.Split('*');
		string text = str + "*";
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i] == str)
			{
				return;
			}
		}
		uniqueIds += text;
	}

	public static bool hasID(string str)
	{
		string[] array = uniqueIds.Split('*');
		foreach (string text in array)
		{
			if (text == str)
			{
				return true;
			}
		}
		return false;
	}

	public static bool hasKey(string str)
	{
		string[] array = keyRing.Split('*');
		foreach (string text in array)
		{
			if (text == str)
			{
				return true;
			}
		}
		return false;
	}

	public static string getplanetZoneData()
	{
		return planetZoneData;
	}

	public static void setPlanetZoneData(string str)
	{
		planetZoneData = str;
	}

	public static void CLearPlanetsComplete()
	{
		completedPlanets = "";
	}

	public static void clearPLanetZoneLevel()
	{
		planetZoneData = "";
	}

	/// <summary>
	/// Raises a planet's stored level only when the new amount is higher, and adds an entry only
	/// when the name is absent, so lower or equal amounts are ignored. The value 9999 means no
	/// entry to raise was found. For example, "A=2*" with ("A", 3) rewrites entry 0 to "A=3" and
	/// rebuilds the string from every part.
	/// </summary>
	public static void adjustPlanetZoneLevel(string str, int amount)
	{
		string[] array = planetZoneData.Split('*');
		int num = 9999;
		string text = str + "=" + amount;
		for (int i = 0; i < array.Length; i++)
		{
			string[] array2 = array[i].Split('=');
			// int.Parse runs only after the name matches, so empty parts left by the trailing '*'
			// are never parsed. If the same name appears more than once, the last match wins.
			if (array2[0] == str && int.Parse(array2[1]) < amount)
			{
				num = i;
			}
		}
		if (num != 9999)
		{
			array[num] = text;
			clearPLanetZoneLevel();
			for (int j = 0; j < array.Length; j++)
			{
				planetZoneData = planetZoneData + array[j] + "*";
			}
		}
		else if (!(text == "") && !(text == " ") && !Array.Exists(array, (string e) => e.Split('=')[0] == str))
		{
			planetZoneData = planetZoneData + text + "*";
		}
	}

	/// <summary>
	/// Returns the first stored level for the planet, or 0 when it has no entry.
	/// </summary>
	public static int getPlanetZoneLevel(string str)
	{
		string[] array = planetZoneData.Split('*');
		foreach (string text in array)
		{
			string[] array2 = text.Split('=');
			if (array2[0] == str)
			{
				return int.Parse(array2[1]);
			}
		}
		return 0;
	}

	public static int getSunaRep()
	{
		return SunaRep;
	}

	public static int getBashienRep()
	{
		return BashienRep;
	}

	public static int getAnoaRep()
	{
		return AnoaRep;
	}

	public static int getKaidunRep()
	{
		return KaidunRep;
	}

	public static int getKurshaRep()
	{
		return KurshaRep;
	}

	public static int getHumanRep()
	{
		return HumanRep;
	}

	public static void addHumanRep(int i)
	{
		HumanRep += i;
	}

	public static void addAnoaRep(int i)
	{
		AnoaRep += i;
	}

	public static void addKaidunRep(int i)
	{
		KaidunRep += i;
	}

	public static void addKurshaRep(int i)
	{
		KurshaRep += i;
	}

	public static void addPirateRep(int i)
	{
		PirateRep += i;
	}

	public static void addSunaRep(int i)
	{
		SunaRep += i;
	}

	public static void addBashienRep(int i)
	{
		BashienRep += i;
	}

	public StatsAndModiferManager()
	{
		gameStartTime = Time.time;
	}

	/// <summary>
	/// Removes only an exact whole-entry match. It returns right after Remove, so the foreach never
	/// continues over the changed list. It also sets the lock, so setResourcesUsed will not reload
	/// over this change.
	/// </summary>
	public static void removeResourceTimeString(string str)
	{
		foreach (string levelResourceTimeStamp in levelResourceTimeStamps)
		{
			if (str == levelResourceTimeStamp)
			{
				lockREsourcesUsed = true;
				Debug.Log("removed it");
				levelResourceTimeStamps.Remove(levelResourceTimeStamp);
				Debug.Log(levelResourceTimeStamps.Count);
				return;
			}
		}
	}

	/// <summary>
	/// Matches on the planet part before '=' and returns the whole entry, or "" when there is none.
	/// </summary>
	public static string getPlanetsTimestampString(string planet)
	{
		foreach (string levelResourceTimeStamp in levelResourceTimeStamps)
		{
			string[] array = levelResourceTimeStamp.Split('=');
			if (planet == array[0])
			{
				return levelResourceTimeStamp;
			}
		}
		return "";
	}

	/// <summary>
	/// Any local change sets lockREsourcesUsed, which stops this load from overwriting in-memory
	/// edits. Clear() empties the old list object, including any reference obtained earlier from
	/// getLevelResourceTimeStamps, before the list is replaced by the one SaveDataManager returns.
	/// </summary>
	public static void setResourcesUsed()
	{
		if (!lockREsourcesUsed)
		{
			levelResourceTimeStamps.Clear();
			levelResourceTimeStamps = SaveDataManager.getResourcesUsed();
		}
	}

	public static List<string> getLevelResourceTimeStamps()
	{
		return levelResourceTimeStamps;
	}

	/// <summary>
	/// Removes at most one earlier entry with the same planet key, breaking before the enumeration
	/// goes on, and then appends the new one. It also sets the lock so a later setResourcesUsed
	/// keeps this list.
	/// </summary>
	public static void addPlanetResourceTimeStamp(string str)
	{
		string[] array = str.Split('=');
		foreach (string levelResourceTimeStamp in levelResourceTimeStamps)
		{
			string[] array2 = levelResourceTimeStamp.Split('=');
			if (array[0] == array2[0])
			{
				levelResourceTimeStamps.Remove(levelResourceTimeStamp);
				break;
			}
		}
		levelResourceTimeStamps.Add(str);
		lockREsourcesUsed = true;
	}

	public static int getMapLevel()
	{
		return mapLevel;
	}

	public static void powerDownPlease()
	{
		poweredDown = true;
	}

	public static void powerBackUp()
	{
		poweredDown = false;
	}

	public static bool isPoweredDown()
	{
		return poweredDown;
	}

	/// <summary>
	/// Removes duplicates from the saved space-separated list and keeps first-occurrence order, so
	/// "a b a c" becomes "a b c". Setting j past list.Count ends the inner search early.
	/// </summary>
	public static void setPLanetsComplete()
	{
		string planetsComplete = SaveDataManager.getPlanetsComplete();
		string text = "";
		string[] array = planetsComplete.Split(' ');
		List<string> list = new List<string>();
		string[] array2 = array;
		foreach (string text2 in array2)
		{
			bool flag = true;
			for (int j = 0; j < list.Count; j++)
			{
				if (list[j] == text2)
				{
					flag = false;
					j = list.Count + 1;
				}
			}
			if (flag)
			{
				list.Add(text2);
				if (text == "")
				{
					text += text2;
				}
				else
				{
					text = text + " " + text2;
				}
			}
		}
		completedPlanets = text;
	}

	public static void ClearEventsComplete()
	{
		completedEvents = "";
	}

	public static void setEventsComplete()
	{
		completedEvents = SaveDataManager.getEventsComplete();
	}

	public static bool eventAlreadyUsed(string str)
	{
		string[] array = completedEvents.Split(' ');
		foreach (string text in array)
		{
			if (text == str)
			{
				return true;
			}
		}
		return false;
	}

	public static string getEventsCompleted()
	{
		return completedEvents;
	}

	/// <summary>
	/// Appends with a space separator and does not check for duplicates. eventAlreadyUsed matches
	/// whole words only.
	/// </summary>
	public static void addEventComplete(string str)
	{
		if (completedEvents == "")
		{
			completedEvents += str;
		}
		else
		{
			completedEvents = completedEvents + " " + str;
		}
	}

	/// <summary>
	/// Two planet names also report achievements before the name is appended. The name is appended
	/// even if it is already in the list, which does not change the result of isPlanetComplete.
	/// </summary>
	public static void addPlanetComplet(string str)
	{
		if (str == "Oloke")
		{
			SteamConnector.SetAchievements("achievement_16");
		}
		else if (str == "Aibit")
		{
			SteamConnector.SetAchievements("achievement_17");
		}
		if (completedPlanets == "")
		{
			completedPlanets += str;
		}
		else
		{
			completedPlanets = completedPlanets + " " + str;
		}
	}

	public static bool isPlanetComplete(string planet)
	{
		bool result = false;
		string[] array = completedPlanets.Split(' ');
		foreach (string text in array)
		{
			if (text == planet)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	public static string getCompletedPlanets()
	{
		return completedPlanets;
	}

	/// <summary>
	/// updateMapLevel only ever raises mapLevel. SetMapLevelTotal is the method that can set it
	/// lower.
	/// </summary>
	public static void updateMapLevel(int level)
	{
		if (level > mapLevel)
		{
			mapLevel = level;
		}
	}

	public static void ClearPlanetsVisited()
	{
		visitedWorlds = null;
	}

	public static void setUniqueIds(string str)
	{
		uniqueIds = str;
	}

	/// <summary>
	/// Resets the same seven reputation counters as clearREp.
	/// </summary>
	public static void clearAllBonuses()
	{
		AnoaRep = 0;
		HumanRep = 0;
		KurshaRep = 0;
		KaidunRep = 0;
		PirateRep = 0;
		SunaRep = 0;
		BashienRep = 0;
	}

	public static void clearDY()
	{
		DY = 0;
	}

	public static int getDY()
	{
		return DY;
	}

	/// <summary>
	/// The achievement fires when DY first reaches 200000. clearDY does not reset hastwohundredk,
	/// so while that flag stays set, later crossings of 200000 report nothing.
	/// </summary>
	public static void addDy(int toAdd)
	{
		DY += toAdd;
		if (DY >= 200000 && !hastwohundredk)
		{
			hastwohundredk = true;
			SteamConnector.SetAchievements("achievement_08");
		}
	}

	public static void removeDY(int toRemove)
	{
		// DY is clamped at 0, so it never goes negative.
		DY -= toRemove;
		if (DY < 0)
		{
			DY = 0;
		}
	}

	/// <summary>
	/// Returns 0 during combat or an active event. Otherwise it returns the fastest ship's speed
	/// plus navBonus × 0.001: a best ship at 0.5 with navBonus 20 gives 0.52. With no ships, only
	/// the bonus is returned.
	/// </summary>
	public static float getTravelSpeed()
	{
		if (UI_Combat.Active() || EventsManager.hasEvent())
		{
			return 0f;
		}
		float num = 0f;
		foreach (Ship allShip in ShipManager.getAllShips())
		{
			if (allShip.GetTravelSpeed() > num)
			{
				num = allShip.GetTravelSpeed();
			}
		}
		return num + (float)ShipManager.getInstance().navBonus * 0.001f;
	}
}
