/// <summary>
/// Brand key card drop that sets no item to generate; instead it marks itself a key with id "brand"
/// and gives quest item 13.
/// </summary>
public class DROPkey_brand:DroppableItem
	{
		public DROPkey_brand()
		{
			this.setSprite("drop_keycard");
			this.name = "Brand KeyCard";
			this.setExplodeVector();
			this.saveString = "drop_brandkey";
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
			this.detailString = "A key card for the warehouses and offices of Brand";
			this.isKey = true;
			this.id = "brand";
			this.givesQuestItem = true;
			this.questItem = 13;
		}
	}
