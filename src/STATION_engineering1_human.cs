/*
 * Configures the level-one engineering station. Its constructor only fills fields inherited from
 * Stations, which draw, price, save and describe it.
 */
using UnityEngine;

public class STATIONengineering1_human : Stations
{
	public STATIONengineering1_human()
	{
		soundString = "engstation";
		saveString = "station_engineering_huaman_one";
		inventoryItemString = "inventory_station_engineering_huaman_one";
		setupAnimationAndImage("station_engineering0_", 5, true);
		hoverInfo = "Engineering";
		name = "Engineering";
		information = "Monitors ship status. Slightly increases repair speeds, and enables a slow auto repair. Req. 1 energy";
		// Base value that getFullModifiers adds to the current user's bonus.
		modifier = 1f;
		isEngineering = true;
		stationLevel = 1;
		powerCost = 1;
		iconString = "icon_engineering1";
	}
}
