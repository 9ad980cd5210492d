/*
 * Configures the third entertainment station. Unlike the other two it never assigns sounds, and
 * Stations does not initialise that list, so it stays null here.
 */
using System;
using UnityEngine;

public class STATIONentertainment3 : Stations
{
	public STATIONentertainment3()
	{
		soundString = "tv";
		saveString = "station_entertainment_huaman_three";
		inventoryItemString = "inventory_station_entertainment_huaman_three";
		setupAnimationAndImage("station_entertainment3_", 5, true);
		hoverInfo = "Entertainment MKIII";
		name = "Virtual Console";
		information = "Simulates 3d space in painful red lines. Almost instantly entertains a bored crewmen. Req. 3 energy";
		// Three times the first entertainment station's base value, at a cost of 3 power.
		modifier = 0.3f;
		isEntertainment = true;
		stationLevel = 2;
		powerCost = 3;
		iconString = "icon_entertainment3";
	}
}
