/// <summary>
/// Pirate comm profile: sets the portrait animations, loads the Pirate dialogue tree from the
/// shared XML, then sets name and music.
/// </summary>
public class PirateComm : CommData
{
	public PirateComm():base(){
		this.portrait = new Portrait();
		portrait.setupAnimations("portrait_pirate");
		this.document = "Assets/Resources/TextFiles/commdialogue.xml";
		this.path     = "//NPCS/talkers/dialogue[@id='";
		dialoagueForId("Pirate",document,path);
		this.name = "Pirates";
		this.music = "diplo_mean";
	}
}
