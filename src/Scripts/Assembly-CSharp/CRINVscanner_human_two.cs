/*
 * Second-tier scanner station item whose constructor fills the same inherited fields as the first
 * scanner, with higher prices and its own sprite and save key.
 */
using UnityEngine;

public class CRINVscanner_human_two : CRInventoryItem
{

	public CRINVscanner_human_two()
	{
        saveName = "inventory_station_scanner_huaman_two";
        this.setSprite("scan2");
		this.setupAsShipStation("station_scanner_huaman_two");

		this.hoverInfo = "scanner";

		this.maxStack = 4;
		this.detailString = "Moderately increases scan speed and weapon accuracy for the fleet. Improves map data. Req. 2 energy.";
		this.itemName = "Scanner MKII";
		this.cost = 4000;
		this.sellCost = 1500;
	}

}
