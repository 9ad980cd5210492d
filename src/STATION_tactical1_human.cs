/*
 * Configures the first tactical station. With modifier 0, getFullModifiers returns only the user's
 * bonus, and the tactical flag gives it the tact cursor and icon.
 */
using UnityEngine;

public class STATIONtactical1_human : Stations
{
	public STATIONtactical1_human()
	{
		soundString = "tacticalStationSound";
		saveString = "station_tactical_huaman_one";
		inventoryItemString = "inventory_station_tactical_huaman_one";
		setupAnimationAndImage("station_tactical0_", 5, true);
		hoverInfo = "Tactical";
		name = "Tactical";
		information = "Basic combat calculations.  Allows guns to fire. Req. 1 energy";
		modifier = 0f;
		isTactical = true;
		stationLevel = 1;
		powerCost = 1;
		iconString = "icon_tactical1";
	}
}
