/// <summary>
/// Sets up the lever action rifle item. Its icon key "inventory_gun_parifle" differs from its save
/// and gun keys. It costs 6500 and sells for 1600.
/// </summary>
public class INVgun_larifle : CRInventoryItem
{
	public INVgun_larifle()
	{
		saveName = "inventory_gun_larifle";
		setSprite("inventory_gun_parifle");
		setupAsPLayerGun("gun_larifle");
		hoverInfo = "Gun";
		detailString = "Standard New Terra Weapon. Recharges.  Damage: 1-3 - Cooldown: 10 - Range: 200 - Accuracy: Med";
		itemName = "Lever Action Rifle";
		cost = 6500;
		sellCost = 1600;
	}
}
