/// <summary>
/// A yellow-outlined gun drop saved as drop_flamethrower that generates the flamethrower inventory
/// gun.
/// </summary>
public class DROPflamethrower:DroppableItem
	{
		public DROPflamethrower()
		{
			this.setSprite("drop_flamethrower");
			this.name = "gun";
			this.saveString = "drop_flamethrower";
			this.itemToGenerate = "inventory_gun_flamethrower";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
