/// <summary>
/// Configures the old laser rifle's entry. Its save key, icon key and gun key each differ. It costs
/// 5000 and sells for 2000.
/// </summary>
public class INVgun_oldlas : CRInventoryItem
{
	public INVgun_oldlas()
	{
		saveName = "inventory_gun_oldlasgun";
		setSprite("inventory_gun_lasgun");
		setupAsPLayerGun("gun_oldlasgun");
		hoverInfo = "Gun";
		detailString = "Old Emprie Rifle. Damage: 0.5 - Cooldown: 3 - Range: 200 - Accuracy: Low";
		itemName = "Old Empire Laser";
		cost = 5000;
		sellCost = 2000;
	}
}
