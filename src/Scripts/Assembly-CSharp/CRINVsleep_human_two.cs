/*
 * Middle-tier stasis tube station item, configured by assigning inherited save, sprite, station,
 * text, stack and price fields in the constructor.
 */
using UnityEngine;

public class CRINVsleep_human_two : CRInventoryItem
{

	public CRINVsleep_human_two()
	{
		this.saveName = "inventory_station_sleep_huaman_two";
		this.setupAsShipStation("station_sleep_huaman_two");
		this.setSprite("INV_sleeper");

		this.hoverInfo = "Sleep II";

		this.maxStack = 4;
		this.detailString = "Moderate sleeping station. Req. 2 energy.";
		this.itemName = "Stasis Tube mkII";
		this.cost = 4000;
		this.sellCost = 1500;
	}

}
