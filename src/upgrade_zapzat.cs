/// <summary>
/// CrewmanUpgrade that sets isZapZat; save key zapzat, inventory key inventory_zapzat.
/// </summary>
public class upgrade_zapzat : CrewmanUpgrade {

	public upgrade_zapzat() :
			base()
	{
		this.name = "ZapZat";
		this.saveString = "zapzat";
		this.inventoryString = "inventory_zapzat";
		this.isZapZat = true;
	}
}
