/*
 * Configures the third medical station, which also sets coversPlayer and idlePlayer; these are
 * read back through covers() and idlesPlayer().
 */
using UnityEngine;

public class STATIONmedical3 : Stations
{
	public STATIONmedical3()
	{
		soundString = "unit_medical_03";
		saveString = "station_medical_huaman_three";
		inventoryItemString = "inventory_station_medical_huaman_three";
		setupAnimationAndImage("station_medical3_", 5, true);
		hoverInfo = "Medical MKIII";
		name = "Med Vat";
		information = "Experimental Technology. Almost instantly heals hurt crewmen. Req. 2 energy";
		// Five times the first medical station's base value of 0.004.
		modifier = 0.02f;
		isMedical = true;
		stationLevel = 3;
		powerCost = 2;
		coversPlayer = true;
		idlePlayer = true;
		iconString = "icon_medical3";
	}
}
