/*
 * Configures the first food station, a looping five-frame sprite flagged isFood, so
 * checkForCursorUpdate shows the eat cursor over it.
 */
using UnityEngine;

public class STATIONfood1_human : Stations
{
	public STATIONfood1_human()
	{
		soundString = "unit_food_01";
		saveString = "station_food_huaman_one";
		inventoryItemString = "inventory_station_food_huaman_one";
		setupAnimationAndImage("station_food0_", 5, true);
		hoverInfo = "Food";
		name = "Fridge";
		information = "TV Dinners! Slowly feeds a hungry crewmen. Req. 1 energy";
		// Base value that getFullModifiers adds to the user's bonus.
		modifier = 0.1f;
		isFood = true;
		stationLevel = 1;
		powerCost = 1;
		iconString = "icon_food1";
	}
}
