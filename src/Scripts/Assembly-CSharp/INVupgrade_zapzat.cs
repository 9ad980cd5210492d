/// <summary>
/// The Zap Zat as an upgrade item with id zapzat, which its sprite and save key also use, priced
/// 5000 and selling for 1500.
/// </summary>
public class INVupgrade_zapzat : CRInventoryItem
{
	public INVupgrade_zapzat()
	{
		this.setSprite("boost_zapzat");
		this.saveName = "inventory_zapzat";
		this.setupAsUpgrade("zapzat");
		this.hoverInfo = "Zap Zat";
		this.detailString = "A small electric creature that follows and defends its owner. Augment: can only be used once.";
		this.itemName = "Zap Zat";
		this.cost = 5000;
		this.sellCost = 1500;
	}
}
