/// <summary>
/// Makes the Horizon Report drop: a data-only pickup outlined in yellow that carries quest item 15,
/// with the log message as its detail.
/// </summary>
public class DROPfloppy:DroppableItem
	{
		public DROPfloppy()
		{
			this.setSprite("drop_floppy");
			this.name = "Horizon Report";
			this.detailString = "New Item Added to Log";
			this.justData = true;
			this.setExplodeVector();
			this.saveString = "drop_floppy";
			this.givesQuestItem = true;
			this.questItem = 15;
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
