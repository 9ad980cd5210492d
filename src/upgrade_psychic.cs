/// <summary>
/// CrewmanUpgrade that sets isPsychic; save key psychic, inventory key inventory_psychic.
/// </summary>
public class upgrade_psychic : CrewmanUpgrade {

	public upgrade_psychic() :
			base()
	{
		this.name = "Psychic Implant";
		this.saveString = "psychic";
		this.inventoryString = "inventory_psychic";
		this.isPsychic = true;
	}
}
