/// <summary>
/// Edwards' Luck: avoidsDeath with 50, added into TraitManager.chanceToLive; SpaceManager gives it
/// to the tutorial captain.
/// </summary>
public class Trait_Edwards : Trait {

	public Trait_Edwards() :
			base()
	{
		this.imageString = "icon_traits_edwards";
		this.name = "Edwards' Luck";
		this.description = "Whatever can go wrong usually doesn't. Good chance to survive a deadly blow.";
		this.avoidsDeath = true;
		this.modifier = 50f;
		this.saveString = "edwards";
	}
}
