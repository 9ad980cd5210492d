/// <summary>
/// Sharpshooter adds 2 to getGunAccuracyModifier; beside Trait_TechnicallyBlind the total is 2 +
/// (-4) = -2.
/// </summary>
public class Trait_Sharpshooter : Trait {

	public Trait_Sharpshooter() :
			base()
	{
		this.imageString = "icon_traits_sharpshooter";
		this.name = "Sharpshooter";
		this.description = "More accurate with guns.";
		this.improvesWeaponAccuracy = true;
		this.modifier = 2f;
		this.saveString = "sharpshooter";
	}
}
