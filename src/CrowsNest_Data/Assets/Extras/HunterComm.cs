/// <summary>
/// Human profile whose tree is reloaded from the hunters entry, with its music swapped.
/// </summary>
public class HunterComm : HumanComm
{
	public HunterComm():base() {
		dialoagueForId("hunters",document,path);
		this.music = "diplo_mean";
	}
}
