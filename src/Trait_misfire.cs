/// <summary>
/// Trait that sets chanceToNotFire with modifier 10, with save key misfire beside its display text.
/// </summary>
public class Trait_misfire : Trait {

	public Trait_misfire() :
			base()
	{
		this.imageString = "icon_traits_misfire";
		this.name = "Misfire";
		this.description = "Weapons sometimes fail to fire.";
		this.chanceToNotFire = true;
		this.modifier = 10f;
		this.saveString = "misfire";
	}
}
