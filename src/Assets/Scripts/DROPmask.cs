/// <summary>
/// Rain Mask drop flagged justData: it names no inventory item, gives quest item 24 and carries a
/// log notice as its detail text.
/// </summary>
public class DROPmask:DroppableItem
	{
		public DROPmask()
		{
			this.setSprite("drop_mask");
			this.name = "Rain Mask";
			this.detailString = "New Item Added to Log";
			this.justData = true;
			this.setExplodeVector();
			this.saveString = "drop_mask";
			this.givesQuestItem = true;
			this.questItem = 24;
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
