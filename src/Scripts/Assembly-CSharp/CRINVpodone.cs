/*
 * Defines an equippable gun inventory item by filling inherited fields in its constructor, and
 * adds no members of its own.
 */
using UnityEngine;

public class CRINVpodone : CRInventoryItem
{

	public CRINVpodone()
	{
		this.saveName = "inventory_podone";
		this.setupAsGun("podone");
		this.setSprite("podone");
		this.hoverInfo = "pods";

		this.isEquip = true;
		this.maxStack = 4;
		this.detailString = "Suna nanobot weapon. Deals good damage over time to the enemy. Req. 2 energy";
		this.itemName = "Nano Pods";
		this.cost = 7000;
		this.sellCost = 2900;
	}

}
