/// <summary>
/// Trait that sets boostsCrewXP with modifier 0.01; Trait_slowToLearn uses -0.01, but on the
/// isEXPmodifier flag instead.
/// </summary>
public class Trait_nerd : Trait {

	public Trait_nerd() :
			base()
	{
		this.imageString = "icon_traits_nerd";
		this.name = "Nerd";
		this.description = "Shares knowledge. Crewmen in the same room learn faster.";
		this.boostsCrewXP = true;
		this.modifier = 0.01f;
		this.saveString = "nerd";
	}
}
