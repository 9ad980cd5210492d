/// <summary>
/// Trait that sets the isMedic flag and no modifier, with save key medic.
/// </summary>
public class Trait_medic : Trait {

	public Trait_medic() :
			base()
	{
		this.imageString = "icon_traits_medic";
		this.name = "Medic";
		this.description = "Knows first aid. Heals crewmen nearby.";
		this.isMedic = true;
		this.saveString = "medic";
	}
}
