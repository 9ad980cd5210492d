/*
 * Builds the equippable gun item "15mm Machine Gun" by setting its save key, gun setup, sprite,
 * stack limit, text and prices in the constructor.
 */
using UnityEngine;

public class CRINVprojectil_anoa_one : CRInventoryItem
{

	public CRINVprojectil_anoa_one()
	{
		this.saveName = "inventory_projectile_anoa";
		this.setupAsGun("projectile_anoa");
		this.setSprite("mg15");
		this.hoverInfo = "projectile";
		this.maxStack = 4;

		this.isEquip = true;
		this.detailString = "Anoa low tech projectile cannon.  3x 2 damage. Req. 1 energy";
		this.itemName = "15mm Machine Gun";
		this.cost = 600;
		this.sellCost = 150;

	}

}
