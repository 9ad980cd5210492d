/*
 * Configures the third sleep station. Unlike the other two it passes true, so its animation loops
 * while in use, and it costs 3 power.
 */
using UnityEngine;

public class STATION_sleep3 : Stations
{
	public STATION_sleep3()
	{
		soundString = "unit_sleep_02";
		saveString = "station_sleep_huaman_three";
		inventoryItemString = "inventory_station_sleep_huaman_three";
		setupAnimationAndImage("station_sleep3_", 5, true);
		hoverInfo = "Sleep III";
		name = "Stasis Tube mkIII";
		information = "Cold activated can. Almost instantly refreshes a sleepy crewmen. Req. 3 energy";
		modifier = 0.3f;
		isSleep = true;
		stationLevel = 3;
		powerCost = 3;
		coversPlayer = true;
		idlePlayer = true;
		iconString = "icon_sleep3";
	}
}
