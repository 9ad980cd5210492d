/// <summary>
/// The greater vitality upgrade, set up like INVupgrade_hp20 but with id hp50, a 50-health
/// description, and prices 7000 and 2500.
/// </summary>
public class invupgrade_hp50 : CRInventoryItem
{
	public invupgrade_hp50()
	{
		this.setSprite("boost_hp50");
		this.saveName = "inventory_hp50";
		this.setupAsUpgrade("hp50");
		this.hoverInfo = "Vitality";
		this.detailString = "Permanently raises a crewman's maximum health by 50. Augment: can only be used once.";
		this.itemName = "Greater Vitality Boost";
		this.cost = 7000;
		this.sellCost = 2500;
	}
}
