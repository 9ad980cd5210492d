/// <summary>
/// Trait that sets the invisible flag and no modifier; its save key and icon use invisible, not
/// invisibleman.
/// </summary>
public class Trait_invisibleman : Trait {

	public Trait_invisibleman() :
			base()
	{
		this.imageString = "icon_traits_invisible";
		this.name = "Invisible Man";
		this.description = "This crewman cannot be seen.";
		this.invisible = true;
		this.saveString = "invisible";
	}
}
