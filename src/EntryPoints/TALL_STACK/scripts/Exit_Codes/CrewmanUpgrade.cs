public class CrewmanUpgrade {

	public string name = "";
	public string saveString = "";
	// the inventory item that stands for the upgrade in the crew window
	public string inventoryString = "";
	public int hpBoost;

	public CrewmanUpgrade()
	{
	}
}
