/// <summary>
/// Configures the assault rifle's inventory entry: save key, icon, the gun key passed to
/// setupAsPLayerGun, texts, price 7000 and resale 1500.
/// </summary>
public class INVgun_ar15 : CRInventoryItem
{
	public INVgun_ar15()
	{
		saveName = "inventory_gun_ar15";
		setSprite("inventory_gun_ar15");
		setupAsPLayerGun("gun_ar15");
		hoverInfo = "Gun";
		detailString = "Human Military rifle. Damage: 1 - Cooldown: 4 - Range: 200 - Accuracy: Med";
		itemName = "Assault Rifle";
		cost = 7000;
		sellCost = 1500;
	}
}
