/// <summary>
/// Oloke chip drop flagged as a key with id "oloke" and a detail text; it gives quest item 8
/// instead of naming an inventory item.
/// </summary>
public class DROPkey_oloke:DroppableItem
	{
		public DROPkey_oloke()
		{
			this.setSprite("drop_keycard");
			this.name = "Oloke Chip";
			this.setExplodeVector();
			this.saveString = "dropitem_oloke";
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
			this.detailString = "A chip granting access to the research facility on Oloke";
			this.isKey = true;
			this.id = "oloke";
			this.givesQuestItem = true;
			this.questItem = 8;
		}
	}
