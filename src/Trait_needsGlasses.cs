/// <summary>
/// Trait that sets increasesRange with modifier -30, the negative of Trait_keeneye's 30; its save
/// key is needsglasses, all lower case.
/// </summary>
public class Trait_needsGlasses : Trait {

	public Trait_needsGlasses() :
			base()
	{
		this.imageString = "icon_traits_needsglasses";
		this.name = "Needs Glasses";
		this.description = "Weapons reach less far.";
		this.increasesRange = true;
		this.modifier = -30f;
		this.saveString = "needsglasses";
	}
}
