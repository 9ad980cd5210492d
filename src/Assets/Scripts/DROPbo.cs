/// <summary>
/// A gun drop with the bo sprite whose inventory item is the spear gun, outlined in yellow.
/// </summary>
public class DROPbo:DroppableItem
	{
		public DROPbo()
		{
			this.setSprite("drop_bo");
			this.name = "gun";
			this.saveString = "drop_bo";
			this.itemToGenerate = "inventory_gun_spear";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
