/// <summary>
/// A stackable healing item: heals is set, healAmount 10, up to 10 per stack, priced 300 and
/// selling for 60.
/// </summary>
public class INVhealthPack : CRInventoryItem
{
	public INVhealthPack()
	{
		this.setSprite("inventory_healthpack");
		this.saveName = "healthpack";
		this.heals = true;
		this.healAmount = 10;
		this.maxStack = 10;
		this.hoverInfo = "Health Pack";
		this.detailString = "Basic medical kit. Heals 10 health";
		this.itemName = "Health Pack";
		this.cost = 300;
		this.sellCost = 60;
	}
}
