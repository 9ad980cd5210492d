/*
 * Second-tier tactical station item, configured like the other tactical stations but with its own
 * sprite, save key, text and prices.
 */
using UnityEngine;

public class CRINVtactical_human_two : CRInventoryItem
{

	public CRINVtactical_human_two()
	{
		this.saveName = "inventory_station_tactical_huaman_two";
		this.setSprite("tact2");
		this.setupAsShipStation("station_tactical_huaman_two");

		this.hoverInfo = "Tactical";

		this.maxStack = 4;
		this.detailString = "Moderately Improves weapon damage for the Fleet. Req. 2 energy.";
		this.itemName = "Tactical MKII";
		this.cost = 4000;
		this.sellCost = 1500;
	}

}
