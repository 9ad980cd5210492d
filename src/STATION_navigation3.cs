/*
 * Configures the third navigation station, the only navigation one that sets givesFleetBonus. Its
 * modifier rises to 100 at level 3, while power cost stays at 2.
 */
using UnityEngine;

public class STATIONnavigation3 : Stations
{
	public STATIONnavigation3()
	{
		soundString = "navStation";
		saveString = "station_navigation_huaman_three";
		inventoryItemString = "inventory_station_navigation_huaman_three";
		setupAnimationAndImage("station_navigation3_", 5, true);
		hoverInfo = "Navigation MKIII";
		givesFleetBonus = true;
		name = "Navigation MKIII";
		information = "Pedal to the metal. Allows your fleet to travel. Increases entire fleet engine speed dramatically. Req. 2 energy";
		modifier = 100f;
		isNavigation = true;
		stationLevel = 3;
		powerCost = 2;
		iconString = "icon_navigation3";
	}
}
