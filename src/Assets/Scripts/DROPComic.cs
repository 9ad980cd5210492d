/// <summary>
/// Makes the Old Magazine drop: a data-only pickup outlined in yellow that carries quest item 25,
/// with the log message as its detail.
/// </summary>
public class DROPComic:DroppableItem
	{
		public DROPComic()
		{
			this.setSprite("drop_comic");
			this.name = "Old Magazine";
			this.detailString = "New Item Added to Log";
			this.justData = true;
			this.setExplodeVector();
			this.saveString = "drop_comic";
			this.givesQuestItem = true;
			this.questItem = 25;
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
