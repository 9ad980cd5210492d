/*
 * Configures the second sleep station. Like the first it plays its animation once per use, and it
 * doubles the first one's modifier and power cost.
 */
using UnityEngine;

public class STATIONsleep2_human : Stations
{
	public STATIONsleep2_human()
	{
		soundString = "unit_sleep_02";
		saveString = "station_sleep_huaman_two";
		inventoryItemString = "inventory_station_sleep_huaman_two";
		// Passing false sets animateOnce; clearUser rearms this one-shot animation for the next
		// user.
		setupAnimationAndImage("station_sleep1_", 5, false);
		hoverInfo = "Sleep MKII";
		name = "Stasis Tube MKII";
		information = "Please dont store frozen foods in the tube. Quickly refreshes a sleepy crewmen. Req. 2 energy";
		modifier = 0.2f;
		isSleep = true;
		stationLevel = 2;
		powerCost = 2;
		coversPlayer = true;
		idlePlayer = true;
		iconString = "icon_sleep2";
	}
}
