/// <summary>
/// Human comm profile: sets the portrait animations, loads the Human dialogue tree from the shared
/// XML file, then sets name and music.
/// </summary>
public class HumanComm : CommData
{
	public HumanComm():base(){
		this.portrait = new Portrait();
		portrait.setupAnimations("portrait_human");
		this.document = "Assets/Resources/TextFiles/commdialogue.xml";
		this.path     = "//NPCS/talkers/dialogue[@id='";
		dialoagueForId("Human",document,path);
		this.name = "United Human Col.";
		this.music = "diplo_human";
	}
	
	
}
