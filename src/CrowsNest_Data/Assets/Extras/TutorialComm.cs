/// <summary>
/// Tutorial comm profile: sets the portrait animations, loads the tutorial dialogue tree from the
/// shared XML file, then sets name and music.
/// </summary>
public class TutorialComm : CommData
{
	public TutorialComm():base(){
		this.portrait = new Portrait();
		portrait.setupAnimations("portrait_tradeco");
		this.document = "Assets/Resources/TextFiles/commdialogue.xml";
		this.path     = "//NPCS/talkers/dialogue[@id='";
		dialoagueForId("tutorial",document,path);
		this.name = "Trade Co";
		this.music = "diplo_human";
	}
}
