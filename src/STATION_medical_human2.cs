/*
 * Configures the second medical station at level and power cost 2, setting the covers and idle
 * flags that the first one lacks.
 */
using UnityEngine;

public class STATIONmedical_human2 : Stations
{
	public STATIONmedical_human2()
	{
		soundString = "unit_medical_02";
		saveString = "station_medical_huaman_two";
		inventoryItemString = "inventory_station_medical_huaman_two";
		setupAnimationAndImage("station_medical1_", 5, true);
		hoverInfo = "Medical MKII";
		name = "Med Bay";
		information = "Advanced Alien technology. Quickly heals a hurt crewmen. Req. 2 energy";
		// Twice the first medical station's 0.004.
		modifier = 0.008f;
		isMedical = true;
		stationLevel = 2;
		powerCost = 2;
		coversPlayer = true;
		idlePlayer = true;
		iconString = "icon_medical2";
	}
}
