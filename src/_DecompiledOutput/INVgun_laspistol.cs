/// <summary>
/// Configures the laser pistol's inventory entry: save key, icon "inventory_gun_lasp", gun key,
/// texts, price 6000 and resale 2000.
/// </summary>
public class INVgun_laspistol : CRInventoryItem
{
	public INVgun_laspistol()
	{
		saveName = "inventory_gun_laspistol";
		setSprite("inventory_gun_lasp");
		setupAsPLayerGun("gun_laspistol");
		hoverInfo = "Gun";
		detailString = "Kaidun Mining Pistol. Damage: 0.6 - Cooldown: 3 - Range: 100 - Accuracy: Med";
		itemName = "Old Empire Laser";
		cost = 6000;
		sellCost = 2000;
	}
}
