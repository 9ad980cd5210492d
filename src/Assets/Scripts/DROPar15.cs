/// <summary>
/// A yellow-outlined gun drop saved as drop_ar15 that generates the ar15 inventory gun.
/// </summary>
public class DROPar15:DroppableItem
	{
		public DROPar15()
		{
			this.setSprite("drop_ar15");
			this.name = "gun";
			this.saveString = "drop_ar15";
			this.itemToGenerate = "inventory_gun_ar15";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
