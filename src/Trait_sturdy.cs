/// <summary>
/// Trait that sets permanentHPAdjust with modifier 15, more than Trait_tightgenes' 10 on the same
/// flag.
/// </summary>
public class Trait_sturdy : Trait {

	public Trait_sturdy() :
			base()
	{
		this.imageString = "icon_traits_sturdy";
		this.name = "Sturdy";
		this.description = "Tough as nails. More health.";
		this.permanentHPAdjust = true;
		this.modifier = 15f;
		this.saveString = "sturdy";
	}
}
