/// <summary>
/// Dynamite drop outlined in yellow that names INV_key_dynamite as the inventory item to generate.
/// </summary>
public class DROPkeydynamite:DroppableItem
	{
		public DROPkeydynamite()
		{
			this.setSprite("drop_dynamite");
			this.name = "Dynamite";
			this.saveString = "drop_dynamite";
			this.itemToGenerate = "INV_key_dynamite";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
