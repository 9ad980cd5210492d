/// <summary>
/// Sets up the boltgun item with its save key, icon, gun key, shop texts, buy price 10000 and sell
/// price 3000.
/// </summary>
public class INVgun_boltgun : CRInventoryItem
{
	public INVgun_boltgun()
	{
		saveName = "inventory_gun_boltgun";
		setSprite("inventory_boltgun");
		setupAsPLayerGun("gun_boltgun");
		hoverInfo = "Gun";
		detailString = "Devestating electric bolt gun. Damage: 0.6 - Cooldown: 1 - Range: 180 - Accuracy: High";
		itemName = "Boltgun";
		cost = 10000;
		sellCost = 3000;
	}
}
