/*
 * Equippable broadside gun item configured in its constructor with its own save key, gun setup and
 * sprite, plus a stack cap, text and prices.
 */
using UnityEngine;

public class CRVINVprojectile_newterra : CRInventoryItem
{

	public CRVINVprojectile_newterra()
	{
		this.saveName = "inventory_projectile_newterra";
		this.setupAsGun("projectile_newterra");
		this.setSprite("20mmarray");
		this.maxStack = 5;
		this.hoverInfo = "projectile";
		this.maxStack = 4;

		this.isEquip = true;
		this.detailString = "Broadside mounted Cannons. Fires volleys of low power bullets. 6x 3 damage. Req. 2 power";
		this.itemName = "30mm Gatling Cannon";
		this.cost = 4000;
		this.sellCost = 1000;
	}

}
