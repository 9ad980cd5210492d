/// <summary>
/// Trait that sets the hipster flag and no modifier, with save key hipster beside its display text.
/// </summary>
public class Trait_hipster : Trait {

	public Trait_hipster() :
			base()
	{
		this.imageString = "icon_traits_hipster";
		this.name = "Hipster";
		this.description = "Won't use a station someone else already likes.";
		this.hipster = true;
		this.saveString = "hipster";
	}
}
