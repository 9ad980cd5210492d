/// <summary>
/// Configures the bow item. Its icon key differs from its save and gun keys. It costs 1500 and
/// sells for 500.
/// </summary>
public class INVgun_bow : CRInventoryItem
{
	public INVgun_bow()
	{
		saveName = "inventory_gun_bow";
		setSprite("inventory_gun_archer");
		setupAsPLayerGun("gun_bow");
		hoverInfo = "Gun";
		detailString = "An elegant weapon for a more civilized age. Damage: 1 - Cooldown: 15 - Range: 100 - Accuracy: High";
		itemName = "Bow";
		cost = 1500;
		sellCost = 500;
	}
}
