/// <summary>
/// Makes the Charm drop, a yellow-outlined data-only pickup that carries quest item 14, with the
/// log message as its detail.
/// </summary>
public class DROPcharm:DroppableItem
	{
		public DROPcharm()
		{
			this.setSprite("drop_charm");
			this.name = "Charm";
			this.detailString = "New Item Added to Log";
			this.justData = true;
			this.setExplodeVector();
			this.saveString = "drop_charm";
			this.givesQuestItem = true;
			this.questItem = 14;
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
