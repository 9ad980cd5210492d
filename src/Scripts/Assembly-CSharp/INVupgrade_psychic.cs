/// <summary>
/// The temporal stone as an upgrade item with id psychic, priced 6000 and selling for 2000, a third
/// of its price.
/// </summary>
public class INVupgrade_psychic : CRInventoryItem
{
	public INVupgrade_psychic()
	{
		this.setSprite("boost_psychic");
		this.saveName = "inventory_psychic";
		this.setupAsUpgrade("psychic");
		this.hoverInfo = "Temporal Stone";
		this.detailString = "A stone that awakens psychic power in its bearer. Augment: can only be used once.";
		this.itemName = "Temporal Stone";
		this.cost = 6000;
		this.sellCost = 2000;
	}
}
