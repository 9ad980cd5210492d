/// <summary>
/// A yellow-outlined gun drop saved as drop_boltgun that generates the bolt gun inventory item.
/// </summary>
public class DROPboltgun:DroppableItem
	{
		public DROPboltgun()
		{
			this.setSprite("drop_boltgun");
			this.name = "gun";
			this.saveString = "drop_boltgun";
			this.itemToGenerate = "inventory_gun_boltgun";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
