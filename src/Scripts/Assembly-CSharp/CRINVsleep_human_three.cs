/*
 * Third-tier stasis tube station item configured in its constructor; unlike the other sleep
 * stations shown, its stack cap is 2 rather than 4.
 */
using UnityEngine;

public class CRINVsleep_human_three : CRInventoryItem
{

	public CRINVsleep_human_three()
	{
		this.saveName = "inventory_station_sleep_huaman_three";
		this.setupAsShipStation("station_sleep_huaman_three");
		this.setSprite("inv_sleep3");

		this.hoverInfo = "Sleep III";
		this.maxStack = 2;

		this.detailString = "Highly advanced Sleeping station. Req. 3 energy.";
		this.itemName = "Stasis Tube mkIII";
		this.cost = 6000;
		this.sellCost = 2000;
	}

}
