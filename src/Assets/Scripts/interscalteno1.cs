/// <summary>
/// Level 2 starmap drop that gives quest item 6. It sets no sprite, so it keeps drop_interscalteno
/// from DropStarmap.
/// </summary>
public class interscalteno1:DropStarmap
{
    public interscalteno1()
    {
		this.saveString = "interscalteno1";
		this.isStarmap = true;
		this.level = 2;
		this.name = "interscaltenov1";
		this.detailString = "New Item Added to Log";
		this.givesQuestItem = true;
		this.questItem = 6;
		this.setupOutline();
		this.setOutlineColor(UnityEngine.Color.yellow);
		
    }
}
