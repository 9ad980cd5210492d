/*
 * Sets up a ship-station item rather than a gun: the constructor gives it a save key, sprite,
 * station setup, stack cap, text and prices.
 */
using UnityEngine;

public class CRINVscanner_human_one : CRInventoryItem
{

	public CRINVscanner_human_one()
	{
        saveName = "inventory_station_scanner_huaman_one";
        this.setSprite("inv_scan1");
		this.setupAsShipStation("station_scanner_huaman_one");

		this.hoverInfo = "scanner";

		this.maxStack = 4;
		this.detailString = "Slightly increases scan speed and weapon accuracy for the fleet. Improves map data. Req. 1 energy.";
		this.itemName = "Scanner";
		this.cost = 2000;
		this.sellCost = 500;
	}

}
