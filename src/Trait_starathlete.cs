/// <summary>
/// Trait that sets isMovementModifier with modifier 0.4, twice Trait_energetic's 0.2 on the same
/// flag.
/// </summary>
public class Trait_starathlete : Trait {

	public Trait_starathlete() :
			base()
	{
		this.imageString = "icon_traits_starathlete";
		this.name = "Star Athlete";
		this.description = "In top shape. Runs much faster.";
		this.isMovementModifier = true;
		this.modifier = 0.4f;
		this.saveString = "starathlete";
	}
}
