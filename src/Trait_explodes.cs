/// <summary>
/// Trait that sets the explodes flag and no modifier, with save key explodes.
/// </summary>
public class Trait_explodes : Trait {

	public Trait_explodes() :
			base()
	{
		this.imageString = "icon_traits_explodes";
		this.name = "Volatile";
		this.description = "Explodes when killed.";
		this.explodes = true;
		this.saveString = "explodes";
	}
}
