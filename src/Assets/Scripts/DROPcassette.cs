/// <summary>
/// Makes the Important Recording drop: data only, yellow-outlined, saved under its sprite name
/// dropitem_cassette and carrying quest item 17.
/// </summary>
public class DROPcassette:DroppableItem
	{
		public DROPcassette()
		{
			this.setSprite("dropitem_cassette");
			this.name = "Important Recording";
			this.detailString = "New Item Added to Log";
			this.justData = true;
			this.setExplodeVector();
			this.saveString = "dropitem_cassette";
			this.givesQuestItem = true;
			this.questItem = 17;
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
