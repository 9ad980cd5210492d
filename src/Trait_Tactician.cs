/// <summary>
/// Tactician: a tacticalbonus trait whose 1 TraitManager.TacticalModifier sums with any others of
/// its kind.
/// </summary>
public class Trait_Tactician : Trait {

	public Trait_Tactician() :
			base()
	{
		this.imageString = "icon_traits_tactician";
		this.name = "Tactician";
		this.description = "Ship weapons do more damage while manning tactical.";
		this.tacticalbonus = true;
		this.modifier = 1f;
		this.saveString = "tactician";
	}
}
