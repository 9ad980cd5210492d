/// <summary>
/// Sets up the arm cannon item with its keys, description and stats. Its price is 15000 and its
/// resale 8000.
/// </summary>
public class INVgun_handcannon : CRInventoryItem
{
	public INVgun_handcannon()
	{
		saveName = "inventory_gun_handcannon";
		setSprite("inventory_gun_handcannon");
		setupAsPLayerGun("gun_handcannon");
		hoverInfo = "Gun";
		detailString = "Experimental Arm Cannon. Damage: 2 - Cooldown: 6.5 - Range: 200 - Accuracy: Med";
		itemName = "Arm Cannon";
		cost = 15000;
		sellCost = 8000;
	}
}
