/*
 * Configures the second entertainment station. It shares soundString with the first but lists four
 * clips of its own in sounds.
 */
using System.Collections.Generic;
using UnityEngine;

public class STATIONentertainment2_human : Stations
{
	public STATIONentertainment2_human()
	{
		soundString = "tv";
		saveString = "station_entertainment_huaman_two";
		inventoryItemString = "inventory_station_entertainment_huaman_two";
		setupAnimationAndImage("station_entertainment1_", 5, true);
		hoverInfo = "Entertainment MKII";
		name = "TV";
		information = "A galaxy of channels and nothing to watch. Quickly entertains a bored crewmen. Req. 2 energy";
		// Double the first entertainment station's base value, and power cost doubles with it.
		modifier = 0.2f;
		isEntertainment = true;
		stationLevel = 2;
		powerCost = 2;
		sounds = new List<string>();
		sounds.Add("unit_entertainment_02_a");
		sounds.Add("unit_entertainment_02_b");
		sounds.Add("unit_entertainment_02_c");
		sounds.Add("unit_entertainment_02_d");
		iconString = "icon_entertainment2";
	}
}
