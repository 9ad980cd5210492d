/*
 * Configures the third tactical station, which sets givesFleetBonus and a modifier of 25 matching
 * its text's percentage, at power cost 2.
 */
using UnityEngine;

public class STATIONtactical3 : Stations
{
	public STATIONtactical3()
	{
		soundString = "tacticalStationSound";
		inventoryItemString = "inventory_station_tactical_huaman_three";
		saveString = "station_tactical_huaman_three";
		givesFleetBonus = true;
		setupAnimationAndImage("station_tactical3_", 5, true);
		hoverInfo = "Tactical";
		givesFleetBonus = true;
		name = "Tactical MKIII";
		information = "Insanely deady. Allows guns to fire, +25% weapon damage for the entire fleet. Req. 2 energy";
		modifier = 25f;
		isTactical = true;
		stationLevel = 2;
		powerCost = 2;
		iconString = "icon_tactical3";
	}
}
