/*
 * Configures the equippable "30mm Gatling Cannon" gun item entirely through inherited fields set
 * in its constructor.
 */
using UnityEngine;

public class CRINVprojectile_human_two : CRInventoryItem
{

	public CRINVprojectile_human_two()
	{
		this.saveName = "inventory_projectile_two";
		this.setupAsGun("projectile_two");
		this.setSprite("30mmgat");
		this.maxStack = 5;
		this.hoverInfo = "projectile";
		this.maxStack = 4;

		// isEquip marks the gun as equippable, while the station items in these files do not set
		// it.
		this.isEquip = true;
		this.detailString = "Medium projectile cannon.  3x 5 damage. Req. 1 energy";
		this.itemName = "30mm Gatling Cannon";
		this.cost = 4000;
		this.sellCost = 1000;
	}

}
