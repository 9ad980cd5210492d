/// <summary>
/// Sets up the standard pistol. Its save key is "inventory_gun_handgun", its icon key is
/// "inventory_gun_standardpistol", and its gun key is "gun_handgun". It costs 2000 and sells for
/// 500.
/// </summary>
public class INVgun_standard : CRInventoryItem
{
	public INVgun_standard()
	{
		saveName = "inventory_gun_handgun";
		setSprite("inventory_gun_standardpistol");
		setupAsPLayerGun("gun_handgun");
		hoverInfo = "Gun";
		detailString = "Standard Human Side arm. Damage: 0.6 - Cooldown: 8 - Range: 100 Accuracy: Med";
		itemName = "Standard Pistol";
		cost = 2000;
		sellCost = 500;
	}
}
