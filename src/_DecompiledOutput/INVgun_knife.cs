/// <summary>
/// Configures the knife item. Its icon key is "invknife" and its hover label is "Knife". It costs
/// 350 and sells for 150.
/// </summary>
public class INVgun_knife : CRInventoryItem
{
	public INVgun_knife()
	{
		saveName = "inventory_gun_knife";
		setSprite("invknife");
		setupAsPLayerGun("gun_knife");
		hoverInfo = "Knife";
		detailString = "Deady close range weapon. Damage: 0.2 - Cooldown: 3 - Range: Melee - Accuracy: High";
		itemName = "Knife";
		cost = 350;
		sellCost = 150;
	}
}
