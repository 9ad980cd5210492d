/// <summary>
/// Gun drop that names inventory_gun_oldlasgun as the item to generate, with a yellow outline.
/// </summary>
public class DROPoldlas:DroppableItem
	{
		public DROPoldlas()
		{
			this.setSprite("drop_oldlas");
			this.name = "gun";
			this.saveString = "drop_oldlas";
			this.itemToGenerate = "inventory_gun_oldlasgun";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
