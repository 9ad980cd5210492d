/*
 * Configures the second tactical station, whose modifier of 10 equals the damage percentage in its
 * information text, at power cost 2.
 */
using UnityEngine;

public class STATIONtactical2_human : Stations
{
	public STATIONtactical2_human()
	{
		soundString = "tacticalStationSound";
		inventoryItemString = "inventory_station_tactical_huaman_two";
		saveString = "station_tactical_huaman_two";
		setupAnimationAndImage("station_tactical1_", 5, true);
		hoverInfo = "Tactical MKII";
		name = "Tactical MKII";
		information = "Cool name. Allows guns to fire, +10% weapon damage. Req. 2 energy";
		modifier = 10f;
		isTactical = true;
		stationLevel = 2;
		powerCost = 2;
		iconString = "icon_tactical2";
	}
}
