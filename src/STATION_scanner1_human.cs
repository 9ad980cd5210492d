/*
 * Configures the first scanner station. Its modifier of 5 equals the accuracy percentage named in
 * its information text.
 */
using UnityEngine;

public class STATIONscanner1_human : Stations
{
	public STATIONscanner1_human()
	{
		soundString = "unit_scanner_01";
		saveString = "station_scanner_huaman_one";
		inventoryItemString = "inventory_station_scanner_huaman_one";
		setupAnimationAndImage("station_scanner0_", 5, true);
		hoverInfo = "Scanner";
		name = "Scanner";
		information = "Basic sensor. Could make you sterile. Reveals full map during combat, detailed enemy data, and improves starmap data. Increases accuracy by 5%. Req. 1 energy";
		isScanner = true;
		// Base value that getFullModifiers adds to the user's bonus.
		modifier = 5f;
		stationLevel = 1;
		powerCost = 1;
		iconString = "icon_scanner1";
	}
}
