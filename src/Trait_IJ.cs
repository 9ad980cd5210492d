/// <summary>
/// Internet Janitor: a betterRepair trait adding 0.15 to TraitManager.GetRepairModifier's total.
/// </summary>
public class Trait_IJ : Trait {

	public Trait_IJ() :
			base()
	{
		this.imageString = "icon_traits_janitor";
		this.name = "Internet Janitor";
		this.description = "Keeps things tidy. Repairs stations faster.";
		this.betterRepair = true;
		this.modifier = 0.15f;
		this.saveString = "janitor";
	}
}
