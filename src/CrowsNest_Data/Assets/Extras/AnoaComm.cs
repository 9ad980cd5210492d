/// <summary>
/// Anoa comm profile: sets the portrait animations, loads the Anoa dialogue tree from the shared
/// XML, then sets name and music.
/// </summary>
public class AnoaComm : CommData
{
	public AnoaComm():base(){
		this.portrait = new Portrait();
		portrait.setupAnimations("portrait_anoa");
		this.document = "Assets/Resources/TextFiles/commdialogue.xml";
		this.path     = "//NPCS/talkers/dialogue[@id='";
		dialoagueForId("Anoa",document,path);
		this.name = "Clans of Anoa";
		this.music = "diplo_anoa";
	}
}
