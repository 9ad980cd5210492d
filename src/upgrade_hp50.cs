/// <summary>
/// CrewmanUpgrade with hpBoost 50, against Upgrade_hp20's 20; save key hp50.
/// </summary>
public class upgrade_hp50 : CrewmanUpgrade {

	public upgrade_hp50() :
			base()
	{
		this.name = "Major Health Boost";
		this.saveString = "hp50";
		this.inventoryString = "inventory_hp50";
		this.hpBoost = 50;
	}
}
