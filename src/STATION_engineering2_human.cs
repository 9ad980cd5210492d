/*
 * Configures the second engineering station. It has the first one's sound and type flag, but twice
 * its modifier and power cost.
 */
using UnityEngine;

public class STATIONengineering2_human : Stations
{
	public STATIONengineering2_human()
	{
		soundString = "engstation";
		saveString = "station_engineering_huaman_two";
		inventoryItemString = "inventory_station_engineering_huaman_two";
		// Loads atlas frames prefix+1 through prefix+5, and frame 1 also serves as the idle
		// sprite.
		setupAnimationAndImage("station_engineering1_", 5, true);
		hoverInfo = "Engineering MKII";
		name = "Engineering MKII";
		information = "Merely a flesh wound! Greatly increases repair speeds, and enables auto repair. Req. 2 energy";
		modifier = 2f;
		isEngineering = true;
		stationLevel = 2;
		powerCost = 2;
		iconString = "icon_engineering2";
	}
}
