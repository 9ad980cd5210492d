/// <summary>
/// Kaidun comm profile: sets the portrait animations, loads the Kaidun dialogue tree from the
/// shared XML file, then sets name and music.
/// </summary>
public class KaidunComm : CommData
{
	public KaidunComm() : base(){
		this.portrait = new Portrait();
		portrait.setupAnimations("portrait_kaidun");
		this.document = "Assets/Resources/TextFiles/commdialogue.xml";
		this.path     = "//NPCS/talkers/dialogue[@id='";
		dialoagueForId("Kaidun",document,path);
		this.name = "Kaidun Dominion";
		this.music = "kaidun_diplo";
	}
}
