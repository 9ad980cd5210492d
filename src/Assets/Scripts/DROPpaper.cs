/// <summary>
/// Drop named Vanished and flagged justData: it names no inventory item, only quest item 21, with a
/// log notice as detail text.
/// </summary>
public class DROPpaper:DroppableItem
	{
		public DROPpaper()
		{
			this.setSprite("drop_paper");
			this.name = "Vanished";
			this.detailString = "New Item Added to Log";
			this.justData = true;
			this.setExplodeVector();
			this.saveString = "drop_paper";
			this.givesQuestItem = true;
			this.questItem = 21;
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
