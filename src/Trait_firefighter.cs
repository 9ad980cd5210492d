/// <summary>
/// Trait that sets fireRepMod with modifier 0.25; its save key and icon use the short form ff.
/// </summary>
public class Trait_firefighter : Trait {

	public Trait_firefighter() :
			base()
	{
		this.imageString = "icon_traits_ff";
		this.name = "Firefighter";
		this.description = "Puts out fires faster.";
		this.fireRepMod = true;
		this.modifier = 0.25f;
		this.saveString = "ff";
	}
}
