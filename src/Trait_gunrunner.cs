/// <summary>
/// Trait that sets the isGunRUnner flag and no modifier; save key gunrunner, icon
/// icon_traits_gunrunner.
/// </summary>
public class Trait_gunrunner : Trait {

	public Trait_gunrunner() :
			base()
	{
		this.imageString = "icon_traits_gunrunner";
		this.name = "Gun Runner";
		this.description = "Knows the arms trade. Sells weapons to traders.";
		this.isGunRUnner = true;
		this.saveString = "gunrunner";
	}
}
