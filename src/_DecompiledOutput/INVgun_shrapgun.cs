/// <summary>
/// Sets up the shrap gun item with matching save, icon and gun keys, a stats text, cost 7500 and
/// resale 2000.
/// </summary>
public class INVgun_shrapgun : CRInventoryItem
{
	public INVgun_shrapgun()
	{
		saveName = "inventory_gun_shrapgun";
		setSprite("inventory_gun_shrapgun");
		setupAsPLayerGun("gun_shrapgun");
		hoverInfo = "Gun";
		detailString = "Metal Shrapnel. Damage: 1x3 - Cooldown: 8 - Range: 250 Accuracy: low";
		itemName = "Shrap Gun";
		cost = 7500;
		sellCost = 2000;
	}
}
