/// <summary>
/// Trait that sets isEXPmodifier with modifier -0.01; its save key slowlearner differs from the
/// class name.
/// </summary>
public class Trait_slowToLearn : Trait {

	public Trait_slowToLearn() :
			base()
	{
		this.imageString = "icon_traits_slowlearner";
		this.name = "Slow Learner";
		this.description = "Gains experience slower.";
		this.isEXPmodifier = true;
		this.modifier = -0.01f;
		this.saveString = "slowlearner";
	}
}
