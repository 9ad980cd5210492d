/*
 * Configures the first medical station. Unlike the second and third, it leaves coversPlayer and
 * idlePlayer false.
 */
using UnityEngine;

public class STATIONmedical_human : Stations
{
	public STATIONmedical_human()
	{
		soundString = "unit_medical_01";
		saveString = "station_medical_huaman_one";
		inventoryItemString = "inventory_station_medical_huaman_one";
		setupAnimationAndImage("station_medical0_", 5, true);
		hoverInfo = "Medical";
		name = "Med Box";
		information = "Basic first aid. Slowly heals a hurt crewmen. Req. 1 energy";
		// Medical base values sit far below those of the other types; this one is 0.004.
		modifier = 0.004f;
		isMedical = true;
		stationLevel = 1;
		powerCost = 1;
		iconString = "icon_medical1";
	}
}
