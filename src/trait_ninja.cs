/// <summary>
/// Trait that sets the isNinja flag and no modifier, with save key ninja.
/// </summary>
public class trait_ninja : Trait {

	public trait_ninja() :
			base()
	{
		this.imageString = "icon_traits_ninja";
		this.name = "Ninja";
		this.description = "Silent and deadly. Enemies notice this crewman later.";
		this.isNinja = true;
		this.saveString = "ninja";
	}
}
