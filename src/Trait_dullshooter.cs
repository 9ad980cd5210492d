/// <summary>
/// Trait that sets improvesWeaponAccuracy with a negative modifier of -2, with save key dullshooter
/// beside its name and description.
/// </summary>
public class Trait_dullshooter : Trait {

	public Trait_dullshooter() :
			base()
	{
		this.imageString = "icon_traits_dullshooter";
		this.name = "Dull Shooter";
		this.description = "Couldn't hit the broad side of a freighter. Less accurate with guns.";
		this.improvesWeaponAccuracy = true;
		this.modifier = -2f;
		this.saveString = "dullshooter";
	}
}
