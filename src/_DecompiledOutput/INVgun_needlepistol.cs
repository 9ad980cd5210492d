/// <summary>
/// Configures the needle pistol's save key, icon, gun key, hover and detail texts, and its prices
/// of 600 to buy and 125 to sell.
/// </summary>
public class INVgun_needlepistol : CRInventoryItem
{
	public INVgun_needlepistol()
	{
		saveName = "inventory_gun_needlepistol";
		setSprite("inventory_gun_needlepistol");
		setupAsPLayerGun("gun_needlepistol");
		hoverInfo = "Gun";
		detailString = "Shoots plastic Flechettes. Damage: 0.3 - Cooldown: 5 - Range: 100 - Accuracy: Low";
		itemName = "Needle Pistol";
		cost = 600;
		sellCost = 125;
	}
}
