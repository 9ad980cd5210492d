/// <summary>
/// The larger health pack: the same stack limit of 10 as the basic one, but healAmount 20 and both
/// prices doubled, 600 and 120.
/// </summary>
public class INVhealthpack20 : CRInventoryItem
{
	public INVhealthpack20()
	{
		this.setSprite("inventory_healthpack20");
		this.saveName = "healthpack20";
		this.heals = true;
		this.healAmount = 20;
		this.maxStack = 10;
		this.hoverInfo = "Health Pack";
		this.detailString = "Advanced medical kit. Heals 20 health";
		this.itemName = "Large Health Pack";
		this.cost = 600;
		this.sellCost = 120;
	}
}
