/// <summary>
/// Trait that sets isLootingMOdifier with modifier 0.5 and save key grabby, beside its display name
/// and description.
/// </summary>
public class Trait_grabby : Trait {

	public Trait_grabby() :
			base()
	{
		this.imageString = "icon_traits_grabby";
		this.name = "Grabby";
		this.description = "Gathers resources faster.";
		this.isLootingMOdifier = true;
		this.modifier = 0.5f;
		this.saveString = "grabby";
	}
}
