/// <summary>
/// Trait that sets isMovementModifier with modifier 0.2; Trait_lethargic uses -0.2 and
/// Trait_starathlete 0.4 on the same flag.
/// </summary>
public class Trait_energetic : Trait {

	public Trait_energetic() :
			base()
	{
		this.imageString = "icon_traits_energetic";
		this.name = "Energetic";
		this.description = "Always on the move. Runs faster.";
		this.isMovementModifier = true;
		this.modifier = 0.2f;
		this.saveString = "energetic";
	}
}
