/// <summary>
/// Configures the seedling dart gun's save key, icon, gun key, hover and detail texts, price 3000
/// and resale 1000.
/// </summary>
public class INVgun_dart : CRInventoryItem
{
	public INVgun_dart()
	{
		saveName = "inventory_gun_dart";
		setSprite("inventory_gun_dart");
		setupAsPLayerGun("gun_dart");
		hoverInfo = "Gun";
		detailString = "Shoots Seedling darts, deals poison over time. Damage: 0.1 - Cooldown: 6 - Range: 100 - Accuracy: Low";
		itemName = "Seedling Darts";
		cost = 3000;
		sellCost = 1000;
	}
}
