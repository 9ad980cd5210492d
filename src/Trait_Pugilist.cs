/// <summary>
/// Pugilist is a flag only, read through TraitManager.IsPugilist; modifier stays zero.
/// </summary>
public class Trait_Pugilist : Trait {

	public Trait_Pugilist() :
			base()
	{
		this.imageString = "icon_traits_pugilist";
		this.name = "Pugilist";
		this.description = "Hits harder with fists.";
		this.isPugilist = true;
		this.saveString = "pugilist";
	}
}
