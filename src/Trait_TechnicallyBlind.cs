/// <summary>
/// Technically Blind uses Sharpshooter's improvesWeaponAccuracy flag with -4, so it lowers
/// TraitManager.getGunAccuracyModifier by 4.
/// </summary>
public class Trait_TechnicallyBlind : Trait {

	public Trait_TechnicallyBlind() :
			base()
	{
		this.imageString = "icon_traits_technicallyblind";
		this.name = "Technically Blind";
		this.description = "Lack of oxygen hurt their eyes. Much less accurate.";
		this.improvesWeaponAccuracy = true;
		this.modifier = -4f;
		this.saveString = "technicallyblind";
	}
}
