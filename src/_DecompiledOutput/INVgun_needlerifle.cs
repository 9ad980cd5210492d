/// <summary>
/// Sets up the needle rifle item. Its save, icon and gun keys all match, and it costs 700 and sells
/// for 125.
/// </summary>
public class INVgun_needlerifle : CRInventoryItem
{
	public INVgun_needlerifle()
	{
		saveName = "inventory_gun_needlerifle";
		setSprite("inventory_gun_needlerifle");
		setupAsPLayerGun("gun_needlerifle");
		hoverInfo = "Gun";
		detailString = "Shoots plastic Flechettes. Damage: 0.4 - Cooldown: 5 - Range: 150 - Accuracy: Low";
		itemName = "Needle Rifle";
		cost = 700;
		sellCost = 125;
	}
}
