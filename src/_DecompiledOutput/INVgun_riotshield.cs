/// <summary>
/// Configures the riot shield as a player gun item with matching keys, a hover label of "Gun", cost
/// 3000 and resale 1000.
/// </summary>
public class INVgun_riotshield : CRInventoryItem
{
	public INVgun_riotshield()
	{
		saveName = "inventory_gun_riotshield";
		setSprite("inventory_gun_riotshield");
		setupAsPLayerGun("gun_riotshield");
		hoverInfo = "Gun";
		detailString = "Order from Chaos. No damage, blocks enemy attacks.";
		itemName = "Riot Shield";
		cost = 3000;
		sellCost = 1000;
	}
}
