/// <summary>
/// Trait that sets betterRepair with modifier 0.1 and save key greasemonkey, beside its display
/// name and description.
/// </summary>
public class trait_greasemonkey : Trait {

	public trait_greasemonkey() :
			base()
	{
		this.imageString = "icon_traits_greasemonkey";
		this.name = "Grease Monkey";
		this.description = "Repairs stations faster.";
		this.betterRepair = true;
		this.modifier = 0.1f;
		this.saveString = "greasemonkey";
	}
}
