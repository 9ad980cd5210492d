/// <summary>
/// Trait that sets increasesRange with modifier 30; Trait_needsGlasses uses the same flag with -30.
/// </summary>
public class Trait_keeneye : Trait {

	public Trait_keeneye() :
			base()
	{
		this.imageString = "icon_traits_keeneye";
		this.name = "Keen Eye";
		this.description = "Weapons reach further.";
		this.increasesRange = true;
		this.modifier = 30f;
		this.saveString = "keeneye";
	}
}
