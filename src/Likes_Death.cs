/// <summary>
/// Macabre trait: sets likesDeath together with its icon, name, description and the save key
/// "macabre".
/// </summary>
public class Likes_Death : Trait {

	public Likes_Death() :
			base()
	{
		this.imageString = "icon_traits_likesdeath";
		this.name = "Macabre";
		this.description = "This crewman appreciates death. Health regenerated when a fellow crewmen dies.";
		this.likesDeath = true;
		this.saveString = "macabre";
	}
}
