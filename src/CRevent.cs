/*
 * Holds one event's data: title and text, up to three follow-up texts and option labels, many
 * flag-and-number pairs, a sound key, and the list of strings the event generates. setAsEnemyEvent
 * or setAsExplorable turns a plain event into one of those two kinds. EventMarker reads
 * isEnemyEvent, isHostile and itemsOrLevelToGenerate to choose icons, build ships and set its
 * speed. Within this class the complete flag only goes from false to true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CRevent : FNode
{
	/// <summary>
	/// Defaults to three random numbers joined by dashes, such as "4821-73005-19"; setAsExplorable
	/// replaces it with the caller's name.
	/// </summary>
	public string eventSaveName;

	private bool complete;

	public bool displaymouse;

	private bool enemyEvent;

	public bool isHostile;

	private bool explorable;

	public string eventText;

	public string eventTitle;

	/// <summary>
	/// EventMarker treats this as a ship list for enemy events; for explorable events it is a
	/// one-element level list.
	/// </summary>
	public List<string> itemsOrLevelToGenerate;

	public bool isTextEvent;

	public bool giveBrainsSlug;

	public string musicString = "";

	/// <summary>
	/// Starts at the same key UnknownSound writes; the five sound setters below overwrite it.
	/// </summary>
	public string soundString = "event_unknown";

	public string eventAnimation = "";

	public string afterText1 = "";

	public string afterText2 = "";

	public string afterText3 = "";

	public string option1 = "";

	public string option2 = "";

	public string option3 = "";

	public int numberOfOptions;

	public bool isGetItem;

	public int getItemOption;

	public bool isGenerateRandomCrewman;

	public int generateCrewmanOption;

	public bool isUnique;

	public int amountToDamage;

	public bool isDamagePlayer;

	public int damagePlayerOption;

	public bool isLevel;

	public string thingToGenerate;

	public int generateOption;

	public bool generateEncounter;

	public int encounterOption;

	public bool isLeave;

	public int leaveOPtion;

	public bool isExplore;

	public int exploreOPtion;

	public bool isNOthing;

	public int nothingOption;

	public bool isGetMoney;

	public int moneyOption;

	public bool isKillCrewman;

	public int killCrewOption;

	public bool effectRandomCrewman;

	public int crewmanToEffect;

	public bool isGiveSick;

	public int sickOPtion;

	public bool isGiveCondition;

	public int conditionOption;

	public ShipConditions condition;

	public bool isGivePLAYERCondition;

	public int conditionPLAYEROption;

	public StatusCondition conditionPLAYER;

	public bool addsShip;

	public int addSHipOption;

	public bool isWormhole;

	public int wormholeOption;

	public bool leakLeadShip;

	public int leakLeadShipOption;

	public bool scrambles;

	public int scrambleOption;

	public bool swapsGenders;

	public int swapGenderOption;

	public bool killsHair;

	public int killHairOption;

	public bool generatesPlanetEnemies;

	public int planetEnemyOPtion;

	public bool isFlipScreen;

	public int screenFlipOption;

	public CommData comms;

	public bool hasComms;

	public CRevent()
	{
		// Integer Random.Range excludes its upper bound, so the first and third parts run 0..9999
		// and the middle part 0..99999.
		eventSaveName = string.Concat(UnityEngine.Random.Range(0, 10000), "-", UnityEngine.Random.Range(0, 100000), "-", UnityEngine.Random.Range(0, 10000));
	}

	/// <summary>
	/// Maps 1, 2 and 3 to afterText1..3; any other value, including 0 or negatives, returns an
	/// empty string instead of failing.
	/// </summary>
	public string getAfterEventForInt(int i)
	{
		if (i == 1)
		{
			return afterText1;
		}
		if (i == 2)
		{
			return afterText2;
		}
		if (i == 3)
		{
			return afterText3;
		}
		return "";
	}

	public void completed()
	{
		complete = true;
	}

	public void UnknownSound()
	{
		soundString = "event_unknown";
	}

	public void GoodSound()
	{
		soundString = "event_good";
	}

	public void BadSound()
	{
		soundString = "event_bad";
	}

	public void DeadSound()
	{
		soundString = "event_dead";
	}

	public void MysteriousSound()
	{
		soundString = "event_mysterious";
	}

	public void NemesisSound()
	{
		soundString = "event_nemesis";
	}

	public bool isComplete()
	{
		return complete;
	}

	public bool isEnemyEvent()
	{
		return enemyEvent;
	}

	public bool isExplorable()
	{
		return explorable;
	}

	public void setAsEnemyEvent(List<string> str, bool hostile)
	{
		// Stores the caller's list itself, not a copy, so later edits to that list change what
		// EventMarker generates from it.
		isHostile = hostile;
		enemyEvent = true;
		itemsOrLevelToGenerate = str;
	}

	public void setAsExplorable(string eventName, string description, string level, string saveName)
	{
		// Replaces the random constructor name with the given one, and wraps the single level name
		// in a new list.
		eventSaveName = saveName;
		explorable = true;
		eventTitle = eventName;
		eventText = description;
		itemsOrLevelToGenerate = new List<string>();
		itemsOrLevelToGenerate.Add(level);
	}
}
