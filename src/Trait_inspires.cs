/// <summary>
/// Trait that sets isInspire and no modifier; its save key inspire differs from the class name
/// inspires.
/// </summary>
public class Trait_inspires : Trait {

	public Trait_inspires() :
			base()
	{
		this.imageString = "icon_traits_inspire";
		this.name = "Inspiring";
		this.description = "Crewmen at stations learn faster while this crewman is aboard.";
		this.isInspire = true;
		this.saveString = "inspire";
	}
}
