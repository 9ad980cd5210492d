/*
 * Entry-tier tactical station item whose constructor sets its save key, sprite, station setup,
 * hover label, a stack cap of 4, text and prices.
 */
using UnityEngine;

public class CRINVtactical_human_one : CRInventoryItem
{

	public CRINVtactical_human_one()
	{
		this.saveName = "inventory_station_tactical_huaman_one";
		this.setSprite("inv_tact1");
		this.setupAsShipStation("station_tactical_huaman_one");

		this.hoverInfo = "Tactical";

		this.maxStack = 4;
		this.detailString = "slightly Improves weapon damage for the Fleet. Req. 1 energy.";
		this.itemName = "Tactical";
		this.cost = 2000;
		this.sellCost = 500;
	}

}
