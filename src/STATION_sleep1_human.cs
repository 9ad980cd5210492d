/*
 * Configures the first sleep station. Passing false to setupAnimationAndImage sets animateOnce, so
 * its four animation frames play once per use.
 */
using UnityEngine;

public class STATIONsleep1_human : Stations
{
	public STATIONsleep1_human()
	{
		soundString = "unit_sleep_01";
		saveString = "station_sleep_huaman_one";
		inventoryItemString = "inventory_station_sleep_huaman_one";
		setupAnimationAndImage("station_sleep0_", 5, false);
		hoverInfo = "Sleep";
		name = "Stasis Tube";
		information = "Lightly chilled. Slowly refreshes a sleepy crewmen. Req. 1 energy";
		modifier = 0.1f;
		isSleep = true;
		stationLevel = 1;
		powerCost = 1;
		// Read back through covers() and idlesPlayer().
		coversPlayer = true;
		idlePlayer = true;
		iconString = "icon_sleep1";
	}
}
