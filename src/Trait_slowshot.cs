/// <summary>
/// Trait that sets cooldownMod with modifier 2; trait_fastshot uses the same flag with -2.
/// </summary>
public class Trait_slowshot : Trait {

	public Trait_slowshot() :
			base()
	{
		this.imageString = "icon_traits_slowshot";
		this.name = "Slow Shot";
		this.description = "Fires weapons slower.";
		this.cooldownMod = true;
		this.modifier = 2f;
		this.saveString = "slowshot";
	}
}
