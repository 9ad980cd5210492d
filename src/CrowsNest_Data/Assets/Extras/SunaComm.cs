/// <summary>
/// Suna comm profile: sets the portrait animations, loads the Suna dialogue tree from the shared
/// XML file, then sets name and music.
/// </summary>
public class SunaComm : CommData
{	

	public SunaComm():base(){
		this.portrait = new Portrait();
		portrait.setupAnimations("portrait_suna");
		this.document = "Assets/Resources/TextFiles/commdialogue.xml";
		this.path     = "//NPCS/talkers/dialogue[@id='";
		dialoagueForId("Suna",document,path);
		this.name = "Suna Collective";
		this.music = "diplo_kursha";
	}
}
