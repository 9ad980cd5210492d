/// <summary>
/// Trait that sets isRadioactive plus the isLive and adustsHP flags with modifier 1, the same two
/// flags Trait_doomed sets with -1.
/// </summary>
public class Trait_radioactive : Trait {

	public Trait_radioactive() :
			base()
	{
		this.imageString = "icon_traits_radioactive";
		this.name = "Radioactive";
		this.description = "Glows green. The radiation slowly mends wounds.";
		this.isRadioactive = true;
		this.isLive = true;
		this.adustsHP = true;
		this.modifier = 1f;
		this.saveString = "radioactive";
	}
}
