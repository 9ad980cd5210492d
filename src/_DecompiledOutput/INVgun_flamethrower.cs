/// <summary>
/// Sets up the flamethrower item: matching save, icon and gun keys, a stats description, a cost of
/// 8000 and a resale of 2000.
/// </summary>
public class INVgun_flamethrower : CRInventoryItem
{
	public INVgun_flamethrower()
	{
		saveName = "inventory_gun_flamethrower";
		setSprite("inventory_gun_flamethrower");
		setupAsPLayerGun("gun_flamethrower");
		hoverInfo = "Gun";
		detailString = "Causes burns over time. Damage: 0.02 - Cooldown: 0.9 - Range: 90 - Accuracy: Low";
		itemName = "Flamethrower";
		cost = 8000;
		sellCost = 2000;
	}
}
