/// <summary>
/// Sets up the rocket launcher's inventory entry with its keys, a stats text, a buy price of 9000
/// and a sell price of 3000.
/// </summary>
public class INVgun_rocketlauncher : CRInventoryItem
{
	public INVgun_rocketlauncher()
	{
		saveName = "inventory_gun_rocketlauncher";
		setSprite("inventory_gun_rocketlauncher");
		setupAsPLayerGun("gun_rocketlauncher");
		hoverInfo = "Gun";
		detailString = "Explosive weapon. Damage: 5 - Cooldown: 13 - Range: 250 Accuracy: Med";
		itemName = "Rocket Launcher";
		cost = 9000;
		sellCost = 3000;
	}
}
