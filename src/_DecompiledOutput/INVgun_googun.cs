/// <summary>
/// Configures the goo gun's save key, icon, gun key and texts. It costs 4000 to buy and sells for
/// 1000.
/// </summary>
public class INVgun_googun : CRInventoryItem
{
	public INVgun_googun()
	{
		saveName = "inventory_gun_googun";
		setSprite("inventory_gun_googun");
		setupAsPLayerGun("gun_googun");
		hoverInfo = "Gun";
		detailString = "Super goo gun. Sticks enemies in place for a short time. No damage. Range: 250";
		itemName = "Goo Gun";
		cost = 4000;
		sellCost = 1000;
	}
}
