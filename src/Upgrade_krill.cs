/// <summary>
/// CrewmanUpgrade that sets isKrill; save key krill, inventory key inventory_krill.
/// </summary>
public class Upgrade_krill : CrewmanUpgrade {

	public Upgrade_krill() :
			base()
	{
		this.name = "Krill";
		this.saveString = "krill";
		this.inventoryString = "inventory_krill";
		this.isKrill = true;
	}
}
