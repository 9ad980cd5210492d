/*
 * Configures the first entertainment station, a looping five-frame sprite that costs 1 power and
 * also fills the public sounds list.
 */
using System.Collections.Generic;
using UnityEngine;

public class STATIONentertainment1_human : Stations
{
	public STATIONentertainment1_human()
	{
		soundString = "tv";
		saveString = "station_entertainment_huaman_one";
		inventoryItemString = "inventory_station_entertainment_huaman_one";
		setupAnimationAndImage("station_entertainment0_", 5, true);
		hoverInfo = "Entertainment";
		// A new list replaces the field, and the ten clip names go in this order, while
		// soundString remains the value getSoundString returns.
		sounds = new List<string>();
		sounds.Add("unit_entertainment_01_a");
		sounds.Add("unit_entertainment_01_b");
		sounds.Add("unit_entertainment_01_c");
		sounds.Add("unit_entertainment_01_d");
		sounds.Add("unit_entertainment_01_e");
		sounds.Add("unit_entertainment_01_f");
		sounds.Add("unit_entertainment_01_g");
		sounds.Add("unit_entertainment_01_h");
		sounds.Add("unit_entertainment_01_i");
		sounds.Add("unit_entertainment_01_j");
		name = "Juke Box";
		information = "Popular with kids these days. Slowly entertains a bored crewmen. Req. 1 energy";
		// Base value that getFullModifiers adds to the user's bonus.
		modifier = 0.1f;
		isEntertainment = true;
		stationLevel = 1;
		powerCost = 1;
		iconString = "icon_entertainment1";
	}
}
