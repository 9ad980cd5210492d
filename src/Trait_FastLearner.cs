/// <summary>
/// Fast Learner: an isEXPmodifier trait whose 0.01 TraitManager.getEXPmodifier sums, so two copies
/// give 0.02.
/// </summary>
public class Trait_FastLearner : Trait {

	public Trait_FastLearner() :
			base()
	{
		this.imageString = "icon_traits_fastlearner";
		this.name = "Fast Learner";
		this.description = "Picks things up quickly. Gains experience faster.";
		this.isEXPmodifier = true;
		this.modifier = 0.01f;
		this.saveString = "fastlearner";
	}
}
