public class CrewmanUpgrade {

	public string name = "";
	public string saveString = "";
	// the inventory item that stands for the upgrade in the crew window
	public string inventoryString = "";
	/// <summary>
	/// Added up across a crewman's upgrades by CrewmanUpgradeManager.GetHpBoost.
	/// </summary>
	public int hpBoost;
	public bool isShield;
	public bool isKrill;
	public bool isZapZat;
	public bool isPsychic;

	public CrewmanUpgrade()
	{
	}
}
