/// <summary>
/// Trait that sets isMovementModifier with modifier -0.2, the opposite of Trait_energetic's 0.2 on
/// the same flag.
/// </summary>
public class Trait_lethargic : Trait {

	public Trait_lethargic() :
			base()
	{
		this.imageString = "icon_traits_lethargic";
		this.name = "Lethargic";
		this.description = "Always tired. Runs slower.";
		this.isMovementModifier = true;
		this.modifier = -0.2f;
		this.saveString = "lethargic";
	}
}
