/// <summary>
/// Configures the sword item with matching keys, the hover label "Sword", a stats text, a cost of
/// 3000 and a resale of 900.
/// </summary>
public class INVgun_sword : CRInventoryItem
{
	public INVgun_sword()
	{
		saveName = "inventory_gun_sword";
		setSprite("inventory_gun_sword");
		setupAsPLayerGun("gun_sword");
		hoverInfo = "Sword";
		detailString = "You know what time it is? Damage: 0.5 - Cooldown: 5 - Range: Melee-  Accuracy: High";
		itemName = "Adventurer's Sword";
		cost = 3000;
		sellCost = 900;
	}
}
