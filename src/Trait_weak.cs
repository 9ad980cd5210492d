/// <summary>
/// Trait that sets permanentHPAdjust with modifier -10, the negative of Trait_tightgenes' 10.
/// </summary>
public class Trait_weak : Trait {

	public Trait_weak() :
			base()
	{
		this.imageString = "icon_traits_weak";
		this.name = "Weak";
		this.description = "Frail. Less health.";
		this.permanentHPAdjust = true;
		this.modifier = -10f;
		this.saveString = "weak";
	}
}
