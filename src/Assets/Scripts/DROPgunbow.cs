/// <summary>
/// A gun drop with the archer sprite and save string whose inventory item is the bow.
/// </summary>
public class DROPgunbow:DroppableItem
	{
		public DROPgunbow()
		{
			this.setSprite("drop_archer");
			this.name = "gun";
			this.saveString = "drop_archer";
			this.itemToGenerate = "inventory_gun_bow";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
