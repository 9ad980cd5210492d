/// <summary>
/// Trait that sets isFood and no modifier; save key glutton, icon icon_traits_glutton.
/// </summary>
public class trait_glutton : Trait {

	public trait_glutton() :
			base()
	{
		this.imageString = "icon_traits_glutton";
		this.name = "Glutton";
		this.description = "Can never get enough. Fills up slower when eating.";
		this.isFood = true;
		this.saveString = "glutton";
	}
}
