/*
 * Top-tier tactical station item; the constructor sets its save key, sprite and station setup
 * first, then its text, stack cap and prices.
 */
using UnityEngine;

public class CRINVtactical_human_3 : CRInventoryItem
{

	public CRINVtactical_human_3()
	{
		this.saveName = "inventory_station_tactical_huaman_three";
		this.setSprite("inv_tact3");
		this.setupAsShipStation("station_tactical_huaman_three");

		this.hoverInfo = "Tactical";

		this.maxStack = 4;
		this.detailString = "Greatly Improves weapon damage for the Fleet. Req. 2 energy.";
		this.itemName = "Tactical MKIII";
		this.cost = 8000;
		this.sellCost = 3000;
	}

}
