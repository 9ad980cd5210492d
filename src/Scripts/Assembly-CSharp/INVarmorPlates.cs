/*
 * Stackable repair item: the constructor flags it as healing with a heal amount of 20, marks it
 * spaceship-only and allows stacks of 100.
 */
using UnityEngine;

public class INVarmorPlates : CRInventoryItem
{
	public INVarmorPlates()
	{
		this.setSprite("INV_armorPlates");
		this.saveName = "armorplates";
		this.heals = true;
		this.healAmount = 20;
		this.isSpaceShipOnly = true;
		this.maxStack = 100;
		this.hoverInfo = "Repair Plates";
		this.detailString = "Light dynium repair plates. Repairs 30 armor";
		this.itemName = "armor plates";
		this.cost = 800;
		this.sellCost = 150;
	}
}
