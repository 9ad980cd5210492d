/// <summary>
/// Blue Myself sets only blueMyself, which makes TraitManager.BlueMyself return true; no modifier.
/// </summary>
public class Trait_bluemyself : Trait {

	public Trait_bluemyself() :
			base()
	{
		this.imageString = "icon_traits_bluemyself";
		this.name = "Blue Myself";
		this.description = "This crewman has turned blue. Nobody is sure why.";
		this.blueMyself = true;
		this.saveString = "bluemyself";
	}
}
