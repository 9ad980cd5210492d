/// <summary>
/// Makes the Interscalteno chip drop: data only with no inventory item, outlined in yellow and
/// carrying quest item 12.
/// </summary>
public class DROPbrain:DroppableItem
	{
		public DROPbrain()
		{
			this.setSprite("drop_brain");
			this.name = "Interscalteno chip";
			this.detailString = "New Item Added to Log";
			this.justData = true;
			this.setExplodeVector();
			this.saveString = "drop_brain";
			this.givesQuestItem = true;
			this.questItem = 12;
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
