/// <summary>
/// Trait named Trailblazer that sets avoidsDeath with modifier 10; its save key is first, after the
/// class name.
/// </summary>
public class Trait_first : Trait {

	public Trait_first() :
			base()
	{
		this.imageString = "icon_traits_first";
		this.name = "Trailblazer";
		this.description = "The first to set foot on a new world. Some chance to survive a deadly blow.";
		this.avoidsDeath = true;
		this.modifier = 10f;
		this.saveString = "first";
	}
}
