/// <summary>
/// Configures the spear item. Its hover label is the lowercase "spear". It costs 2500 and sells for
/// 700.
/// </summary>
public class INVgun_spear : CRInventoryItem
{
	public INVgun_spear()
	{
		saveName = "inventory_gun_spear";
		setSprite("inventory_gun_spear");
		setupAsPLayerGun("gun_spear");
		hoverInfo = "spear";
		detailString = "Pointy poker. Damage: 1 - Cooldown: 9 - Range: Melee -  Accuracy: high";
		itemName = "Hunting Spear";
		cost = 2500;
		sellCost = 700;
	}
}
