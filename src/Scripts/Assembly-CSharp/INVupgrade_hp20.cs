/// <summary>
/// An upgrade item whose setupAsUpgrade id, hp20, matches its sprite and save key suffix; its text
/// promises 20 more maximum health, for 3000.
/// </summary>
public class INVupgrade_hp20 : CRInventoryItem
{
	public INVupgrade_hp20()
	{
		this.setSprite("boost_hp20");
		this.saveName = "inventory_hp20";
		this.setupAsUpgrade("hp20");
		this.hoverInfo = "Vitality";
		this.detailString = "Permanently raises a crewman's maximum health by 20. Augment: can only be used once.";
		this.itemName = "Vitality Boost";
		this.cost = 3000;
		this.sellCost = 1000;
	}
}
