/// <summary>
/// Bashien comm profile: sets the portrait animations, loads the Bashien dialogue tree from the
/// shared XML file, then sets name and music.
/// </summary>
public class BashienComm : CommData
{
	public BashienComm():base(){
		this.portrait = new Portrait();
		portrait.setupAnimations("portrait_bashien");
		this.document = "Assets/Resources/TextFiles/commdialogue.xml";
		this.path     = "//NPCS/talkers/dialogue[@id='";
		dialoagueForId("Bashien",document,path);
		this.name = "Bashien Traders";
		this.music = "diplo_nice";
	}
}
