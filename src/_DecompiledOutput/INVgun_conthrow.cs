/// <summary>
/// Sets up the confetti gun's inventory entry with its keys and texts. It buys at 4000 and sells at
/// 2000.
/// </summary>
public class INVgun_conthrow : CRInventoryItem
{
	public INVgun_conthrow()
	{
		saveName = "inventory_gun_conthrow";
		setSprite("inventory_gun_conthrow");
		setupAsPLayerGun("gun_conthrow");
		hoverInfo = "Gun";
		detailString = "A festive gun designed to bring happiness instead of death.";
		itemName = "Confetti Gun";
		cost = 4000;
		sellCost = 2000;
	}
}
