/*
 * Configures the second scanner station with its own sound, power cost 2, and a modifier of 10
 * that matches the 10 percent in its text.
 */
using UnityEngine;

public class STATIONscanner2_human : Stations
{
	public STATIONscanner2_human()
	{
		soundString = "unit_scanner_02";
		saveString = "station_scanner_huaman_two";
		inventoryItemString = "inventory_station_scanner_huaman_two";
		setupAnimationAndImage("station_scanner1_", 5, true);
		hoverInfo = "Scanner MKII";
		name = "Scanner MKII";
		information = "Operates on punch cards. Reveals full map during combat, detailed enemy data, and improves starmap data. Increases accuracy by 10%.  Req. 2 energy";
		isScanner = true;
		modifier = 10f;
		stationLevel = 2;
		powerCost = 2;
		iconString = "icon_scanner2";
	}
}
