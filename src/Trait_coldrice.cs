/// <summary>
/// Trait that sets the isColdrice flag and no modifier, with save key coldrice beside its name and
/// description.
/// </summary>
public class Trait_coldrice : Trait {

	public Trait_coldrice() :
			base()
	{
		this.imageString = "icon_traits_coldrice";
		this.name = "Cold Rice";
		this.description = "Sleeps like a baby. Rests twice as fast.";
		this.isColdrice = true;
		this.saveString = "coldrice";
	}
}
