/// <summary>
/// Sets up the electric prod item with its keys, a description listing no damage figure, a price of
/// 3000 and a resale of 1000.
/// </summary>
public class INVgun_prod : CRInventoryItem
{
	public INVgun_prod()
	{
		saveName = "inventory_gun_prod";
		setSprite("inventory_gun_prod");
		setupAsPLayerGun("gun_prod");
		hoverInfo = "Gun";
		detailString = "Kursha Electric Prod. Slows enemy attacks. Cooldown: 5 - Range: 24 - Accuracy: high";
		itemName = "Kursha Electric Prod";
		cost = 3000;
		sellCost = 1000;
	}
}
