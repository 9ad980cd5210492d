/// <summary>
/// Sets up the explosives item with its keys and texts. It costs 4500 to buy and sells for 1000.
/// </summary>
public class INVgun_tnt : CRInventoryItem
{
	public INVgun_tnt()
	{
		saveName = "inventory_gun_tnt";
		setSprite("inventory_gun_tnt");
		setupAsPLayerGun("gun_tnt");
		hoverInfo = "Gun";
		detailString = "Kaidun Explosives. Damage: 4 - Cooldown: 13 - Range: 100 - Accuracy: Med";
		itemName = "Kaidun Explosives";
		cost = 4500;
		sellCost = 1000;
	}
}
