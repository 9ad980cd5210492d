/// <summary>
/// Gun drop using the larifle sprite, naming inventory_gun_larifle as the item to generate, with a
/// yellow outline.
/// </summary>
public class DROPlarifle:DroppableItem
	{
		public DROPlarifle()
		{
			this.setSprite("drop_larifle");
			this.name = "gun";
			this.saveString = "drop_larifle";
			this.itemToGenerate = "inventory_gun_larifle";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
