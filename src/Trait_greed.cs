/// <summary>
/// Trait that sets takesMoney with modifier 15, with save key greed beside its display name and
/// description.
/// </summary>
public class Trait_greed : Trait {

	public Trait_greed() :
			base()
	{
		this.imageString = "icon_traits_greed";
		this.name = "Greedy";
		this.description = "Sometimes pockets coins instead of sharing them.";
		this.takesMoney = true;
		this.modifier = 15f;
		this.saveString = "greed";
	}
}
