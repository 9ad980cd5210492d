/// <summary>
/// Trait that sets cooldownMod with modifier -2, the opposite of Trait_slowshot's 2; save key
/// fastshot.
/// </summary>
public class trait_fastshot : Trait {

	public trait_fastshot() :
			base()
	{
		this.imageString = "icon_traits_fastshot";
		this.name = "Quick Draw";
		this.description = "Fires weapons faster.";
		this.cooldownMod = true;
		this.modifier = -2f;
		this.saveString = "fastshot";
	}
}
