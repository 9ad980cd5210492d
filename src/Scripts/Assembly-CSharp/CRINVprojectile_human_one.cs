/*
 * Constructor-only gun item whose inherited fields give it a save key, gun setup, sprite, a stack
 * cap of 4, shop prices and descriptive text.
 */
using UnityEngine;

public class CRINVprojectile_human_one : CRInventoryItem
{

	public CRINVprojectile_human_one()
	{
		this.saveName = "inventory_projectile_one";
		this.setupAsGun("projectile_one");
		this.setSprite("20mmgat");
		this.hoverInfo = "projectile";
		this.maxStack = 4;

		this.isEquip = true;
		this.detailString = "Projectile pea shooter.  2x 3 damage. Req. 1 energy";
		this.itemName = "20mm Gatling Cannon";
		this.cost = 1000;
		this.sellCost = 200;
	}

}
