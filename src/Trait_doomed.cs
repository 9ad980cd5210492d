/// <summary>
/// Trait flagged isLive and adustsHP with modifier -1, the negative of Trait_radioactive's 1 on the
/// same flags.
/// </summary>
public class Trait_doomed : Trait {

	public Trait_doomed() :
			base()
	{
		this.imageString = "icon_traits_doomed";
		this.name = "Doomed";
		this.description = "Something is slowly killing this crewman. Loses health over time.";
		this.isLive = true;
		this.adustsHP = true;
		this.modifier = -1f;
		this.saveString = "doomed";
	}
}
