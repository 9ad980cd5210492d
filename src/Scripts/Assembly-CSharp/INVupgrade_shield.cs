/// <summary>
/// The personal shield as an upgrade item with id shield, priced 5000 and selling for 1500, the
/// same as the srill and Zap Zat.
/// </summary>
public class INVupgrade_shield : CRInventoryItem
{
	public INVupgrade_shield()
	{
		this.setSprite("boost_shield");
		this.saveName = "inventory_shield";
		this.setupAsUpgrade("shield");
		this.hoverInfo = "Shield";
		this.detailString = "A personal shield generator. Augment: can only be used once.";
		this.itemName = "Personal Shield";
		this.cost = 5000;
		this.sellCost = 1500;
	}
}
