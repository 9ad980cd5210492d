/*
 * Second-tier navigation station item; its constructor assigns inherited fields for saving,
 * sprite, station setup, hover text, stack limit, description and shop prices.
 */
using UnityEngine;

public class CRInvnavigation_human_two : CRInventoryItem
{

	public CRInvnavigation_human_two()
	{
		this.saveName = "inventory_station_navigation_huaman_two";
		this.setSprite("INV_navglobe");
		this.setupAsShipStation("station_navigation_huaman_two");

		this.hoverInfo = "navigation";

		this.maxStack = 4;
		this.detailString = "Moderately Improves engine speed for the Fleet. Req. 2 energy.";
		this.itemName = "Navigation MKII";
		this.cost = 4000;
		this.sellCost = 1500;

	}

}
