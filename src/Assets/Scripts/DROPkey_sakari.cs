/// <summary>
/// Colony B key card drop, flagged as a key with id "sk", carrying a detail text and giving quest
/// item 0 instead of an inventory item.
/// </summary>
public class DROPkey_sakari:DroppableItem
	{
		public DROPkey_sakari()
		{
			this.setSprite("drop_keycard");
			this.name = "Colony B KeyCard";
			this.setExplodeVector();
			this.saveString = "drop_skkey";
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
			this.detailString = "A key card for the map facility on Sakari Colony B";
			this.isKey = true;
			this.id = "sk";
			this.givesQuestItem = true;
			this.questItem = 0;
		}
	}
