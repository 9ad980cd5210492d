/// <summary>
/// Sets up the long gun item with matching save, icon and gun keys, a stats text, cost 2500 and
/// sell price 700.
/// </summary>
public class INVgun_longgun : CRInventoryItem
{
	public INVgun_longgun()
	{
		saveName = "inventory_gun_longgun";
		setSprite("inventory_gun_longgun");
		setupAsPLayerGun("gun_longgun");
		hoverInfo = "Gun";
		detailString = "Anoa Hunting Gun. Damage: 0.6 - Cooldown: 10 - Range: 250 - Accuracy: Med";
		itemName = "Anoa Long Gun";
		cost = 2500;
		sellCost = 700;
	}
}
