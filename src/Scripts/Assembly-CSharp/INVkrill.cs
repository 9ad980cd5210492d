/// <summary>
/// The srill as an upgrade item: setupAsUpgrade gets krill, while its texts name it Srill; priced
/// 5000 and selling for 1500.
/// </summary>
public class INVkrill : CRInventoryItem
{
	public INVkrill()
	{
		this.setSprite("boost_krill");
		this.saveName = "inventory_krill";
		this.setupAsUpgrade("krill");
		this.hoverInfo = "Srill";
		this.detailString = "A symbiotic srill that fights beside its host. Augment: can only be used once.";
		this.itemName = "Srill";
		this.cost = 5000;
		this.sellCost = 1500;
	}
}
