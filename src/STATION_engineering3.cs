/*
 * Configures the third engineering station. Apart from its strings, sprite prefix and modifier, it
 * matches the second, with level and power cost both left at 2.
 */
using UnityEngine;

public class STATIONengineering3 : Stations
{
	public STATIONengineering3()
	{
		soundString = "engstation";
		saveString = "station_engineering_huaman_three";
		inventoryItemString = "inventory_station_engineering_huaman_three";
		setupAnimationAndImage("station_human_engineering3_", 5, true);
		hoverInfo = "Engineering MKIII";
		name = "Engineering MKIII";
		information = "Scotty in a bottle. Dramatically increases repair speeds, and enables faster auto repair. Req. 2 energy";
		// Three times the first engineering station's base value in getFullModifiers.
		modifier = 3f;
		isEngineering = true;
		stationLevel = 2;
		powerCost = 2;
		iconString = "icon_engineering3";
	}
}
