/*
 * Configures the third food station. It reuses the second one's sound, sets level 3, keeps power
 * cost at 2 and raises the modifier to 0.3.
 */
using UnityEngine;

public class STATIONfood3 : Stations
{
	public STATIONfood3()
	{
		soundString = "unit_food_02";
		saveString = "station_food_huaman_three";
		inventoryItemString = "inventory_station_food_huaman_three";
		setupAnimationAndImage("station_food3_", 5, true);
		hoverInfo = "Food mkIII";
		name = "Kitchenette";
		information = "All the name brand appliances! Almost instantly feeds a crewmen. Req. 2 energy";
		modifier = 0.3f;
		isFood = true;
		stationLevel = 3;
		powerCost = 2;
		iconString = "icon_food3";
	}
}
