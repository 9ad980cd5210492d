/// <summary>
/// A yellow-outlined gun drop saved as drop_googun that generates the goo gun item.
/// </summary>
public class DROPgoogun:DroppableItem
	{
		public DROPgoogun()
		{
			this.setSprite("drop_googun");
			this.name = "gun";
			this.saveString = "drop_googun";
			this.itemToGenerate = "inventory_gun_googun";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
