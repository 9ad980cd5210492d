/// <summary>
/// Ott chip drop flagged as a key with id "ott" and a detail text, giving quest item 16 rather than
/// naming an inventory item.
/// </summary>
public class DROPottcard:DroppableItem
	{
		public DROPottcard()
		{
			this.setSprite("drop_keycard");
			this.name = "Ott Chip";
			this.setExplodeVector();
			this.saveString = "dropitem_ottkey";
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
			this.detailString = "A chip granting access on Ott";
			this.isKey = true;
			this.id = "ott";
			this.givesQuestItem = true;
			this.questItem = 16;
		}
	}
