/// <summary>
/// Configures the shotgun item's save key, icon, gun key, texts, and its prices of 3000 to buy and
/// 1000 to sell.
/// </summary>
public class INVgun_shotgun : CRInventoryItem
{
	public INVgun_shotgun()
	{
		saveName = "inventory_gun_shotgun";
		setSprite("inventory_gun_shotgun");
		setupAsPLayerGun("gun_shotgun");
		hoverInfo = "Gun";
		detailString = "Great for a pub. Damage: 0.5x5 - Cooldown: 12 - Range: 72 Accuracy: low";
		itemName = "Shotgun";
		cost = 3000;
		sellCost = 1000;
	}
}
