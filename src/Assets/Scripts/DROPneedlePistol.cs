/// <summary>
/// Gun drop naming the needle pistol inventory gun to generate, drawn with its own sprite and a
/// yellow outline.
/// </summary>
public class DROPneedlePistol:DroppableItem
	{
		public DROPneedlePistol()
		{
			this.setSprite("drop_needlepistol");
			this.name = "gun";
			this.saveString = "drop_needlepistol";
			this.itemToGenerate = "inventory_gun_needlepistol";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
