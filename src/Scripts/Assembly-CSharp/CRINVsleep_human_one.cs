/*
 * Constructor-only ship-station item for a basic stasis tube, setting its save key, station setup,
 * sprite, text, stack cap and prices.
 */
using UnityEngine;

public class CRINVsleep_human_one : CRInventoryItem
{

	public CRINVsleep_human_one()
	{
		this.saveName = "inventory_station_sleep_huaman_one";
		this.setupAsShipStation("station_sleep_huaman_one");
		this.setSprite("inv_sleep0");

		this.hoverInfo = "Sleep";

		this.maxStack = 4;
		this.detailString = "Basic Sleep station. Req. 1 energy.";
		this.itemName = "Stasis Tube";
		this.cost = 750;
		this.sellCost = 200;
	}

}
