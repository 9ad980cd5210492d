/// <summary>
/// Level 3 starmap drop that gives quest item 10. Its drop_skull sprite replaces the one set by the
/// DropStarmap constructor, which runs first.
/// </summary>
public class DROPskull:DropStarmap
{

	
	public DROPskull()
	{
		this.saveString = "drop_skull";
		this.setSprite("drop_skull");
		this.isStarmap = true;
		this.level = 3;
		this.name = "Skull";
		this.detailString = "New Item Added to Log";
		this.givesQuestItem = true;
		this.questItem = 10;
		this.setupOutline();
		this.setOutlineColor(UnityEngine.Color.yellow);
	}
}
