/// <summary>
/// CrewmanUpgrade that sets isShield; save key shield, inventory key inventory_shield.
/// </summary>
public class Upgrade_shield : CrewmanUpgrade {

	public Upgrade_shield() :
			base()
	{
		this.name = "Personal Shield";
		this.saveString = "shield";
		this.inventoryString = "inventory_shield";
		this.isShield = true;
	}
}
