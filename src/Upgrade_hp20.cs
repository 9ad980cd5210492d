/// <summary>
/// CrewmanUpgrade with hpBoost 20 and save key hp20; upgrade_hp50 gives 50.
/// </summary>
public class Upgrade_hp20 : CrewmanUpgrade {

	public Upgrade_hp20() :
			base()
	{
		this.name = "Health Boost";
		this.saveString = "hp20";
		this.inventoryString = "inventory_hp20";
		this.hpBoost = 20;
	}
}
