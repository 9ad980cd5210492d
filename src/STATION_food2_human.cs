/*
 * Configures the second food station, with its own sound, sprite prefix and strings, and double
 * the first food station's modifier and power cost.
 */
using UnityEngine;

public class STATIONfood2_human : Stations
{
	public STATIONfood2_human()
	{
		soundString = "unit_food_02";
		saveString = "station_food_huaman_two";
		inventoryItemString = "inventory_station_food_huaman_two";
		setupAnimationAndImage("station_food1_", 5, true);
		hoverInfo = "Food MKII";
		name = "Stove";
		information = "Caution: hot!  Quickly feeds a hungry crewmen. Req. 2 energy";
		modifier = 0.2f;
		isFood = true;
		stationLevel = 2;
		powerCost = 2;
		iconString = "icon_food2";
	}
}
