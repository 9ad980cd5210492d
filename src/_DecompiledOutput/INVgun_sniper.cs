/*
 * Sets up the sniper rifle's inventory entry, with a range in its description that follows the
 * screen width.
 */
using UnityEngine;

public class INVgun_sniper : CRInventoryItem
{
	public INVgun_sniper()
	{
		saveName = "inventory_gun_sniper";
		setSprite("inventory_gun_sniper");
		setupAsPLayerGun("gun_sniper");
		hoverInfo = "Gun";
		// The range is half the screen width, truncated to an int once at construction. For
		// example, 240.5 becomes 240.
		detailString = "Scoped weapon. Damage: 5 - Cooldown: 13 - Range: " + (int)Futile.screen.halfWidth + " -  Accuracy: High";
		itemName = "Sniper Rifle";
		cost = 7000;
		sellCost = 3000;
	}
}
