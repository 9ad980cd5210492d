/// <summary>
/// Arsonist sets only isArsonist, read through TraitManager.Arsonist; its modifier stays zero.
/// </summary>
public class Trait_Arsonist : Trait {

	public Trait_Arsonist() :
			base()
	{
		this.imageString = "icon_traits_arsonist";
		this.name = "Arsonist";
		this.description = "Fires seem to follow this crewman around.";
		this.isArsonist = true;
		this.saveString = "arsonist";
	}
}
