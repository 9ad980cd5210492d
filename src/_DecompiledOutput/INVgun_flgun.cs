/// <summary>
/// Configures the flash gun's inventory entry with its keys, a stats text, a buy price of 4000 and
/// a sell price of 1600.
/// </summary>
public class INVgun_flgun : CRInventoryItem
{
	public INVgun_flgun()
	{
		saveName = "inventory_gun_flgun";
		setSprite("inventory_gun_flgun");
		setupAsPLayerGun("gun_flgun");
		hoverInfo = "Gun";
		detailString = "Flash Gun. Fires rapid stream of power light. Damage: 0.2 - Cooldown: 1.5 - Range: 200 - Accuracy: high";
		itemName = "Flash Gun";
		cost = 4000;
		sellCost = 1600;
	}
}
