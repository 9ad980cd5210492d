/// <summary>
/// Gun drop drawn with the lasp sprite that names the laser pistol inventory gun to generate.
/// </summary>
public class DROPlaserpistol:DroppableItem
	{
		public DROPlaserpistol()
		{
			this.setSprite("drop_lasp");
			this.name = "gun";
			this.saveString = "drop_lasp";
			this.itemToGenerate = "inventory_gun_laspistol";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
