/*
 * Configures the first navigation station. The navigation flag selects the map cursor and the
 * navigation icon.
 */
using UnityEngine;

public class STATIONnavigation1_human : Stations
{
	public STATIONnavigation1_human()
	{
		soundString = "navStation";
		saveString = "station_navigation_huaman_one";
		inventoryItemString = "inventory_station_navigation_huaman_one";
		setupAnimationAndImage("station_navigation0_", 5, true);
		hoverInfo = "Navigation";
		name = "Navigation";
		information = "Subspace navigation device. Allows your fleet to travel. Increases engine speed slightly. Req. 1 energy";
		// Zero, so getFullModifiers returns only the user's bonus.
		modifier = 0f;
		isNavigation = true;
		stationLevel = 1;
		powerCost = 1;
		iconString = "icon_navigation1";
	}
}
