/// <summary>
/// Kursha comm profile: sets the portrait animations, loads the Kursha dialogue tree from the
/// shared XML file, then sets name and music.
/// </summary>
public class KurshaComm : CommData
{
	public KurshaComm() : base(){
		this.portrait = new Portrait();
		portrait.setupAnimations("portrait_kursha");
		this.document = "Assets/Resources/TextFiles/commdialogue.xml";
		this.path     = "//NPCS/talkers/dialogue[@id='";
		dialoagueForId("Kursha",document,path);
		this.name = "Kursha Empire";
		this.music = "diplo_kursha";
	}
}
