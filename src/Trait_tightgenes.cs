/// <summary>
/// Trait that sets permanentHPAdjust with modifier 10; Trait_sturdy uses 15 and Trait_weak -10 on
/// this flag.
/// </summary>
public class Trait_tightgenes : Trait {

	public Trait_tightgenes() :
			base()
	{
		this.imageString = "icon_traits_tightgenes";
		this.name = "Tight Genes";
		this.description = "Healthy stock. More health.";
		this.permanentHPAdjust = true;
		this.modifier = 10f;
		this.saveString = "tightgenes";
	}
}
