/// <summary>
/// Dynamite as a plain inventory item: no heal, armour or upgrade setup, only sprite, save key,
/// texts and a 50 and 10 price.
/// </summary>
public class INVkey_dynamite : CRInventoryItem
{
	public INVkey_dynamite()
	{
		this.setSprite("inventory_dynamite");
		this.saveName = "INV_key_dynamite";
		this.hoverInfo = "Dynamite";
		this.detailString = "A bundle of dynamite. Strong enough to blast through rock.";
		this.itemName = "Dynamite";
		this.cost = 50;
		this.sellCost = 10;
	}
}
