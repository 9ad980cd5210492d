/// <summary>
/// Butterfingers: an isLootingMOdifier trait whose -0.5 recalculate adds into
/// TraitManager.lootingModifier.
/// </summary>
public class Trait_butterfingers : Trait {

	public Trait_butterfingers() :
			base()
	{
		this.imageString = "icon_traits_butterfingers";
		this.name = "Butterfingers";
		this.description = "Drops things. Gathers resources slower.";
		this.isLootingMOdifier = true;
		this.modifier = -0.5f;
		this.saveString = "butterfingers";
	}
}
