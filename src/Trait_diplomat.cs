/// <summary>
/// Trait that sets isDiplomat and no modifier, with save key diplomat beside its name and
/// description.
/// </summary>
public class Trait_diplomat : Trait {

	public Trait_diplomat() :
			base()
	{
		this.imageString = "icon_traits_diplomat";
		this.name = "Diplomat";
		this.description = "Has a way with words. Opens peaceful options in combat.";
		this.isDiplomat = true;
		this.saveString = "diplomat";
	}
}
