/// <summary>
/// Trait that sets multipliesMoneyAmount with modifier 3; its save key is ezmoney and its icon
/// icon_traits_ezmoney.
/// </summary>
public class Trait_ezmone : Trait {

	public Trait_ezmone() :
			base()
	{
		this.imageString = "icon_traits_ezmoney";
		this.name = "Easy Money";
		this.description = "Finds extra coins when looting.";
		this.multipliesMoneyAmount = true;
		this.modifier = 3f;
		this.saveString = "ezmoney";
	}
}
