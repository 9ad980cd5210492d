/// <summary>
/// Srill drop with a yellow outline that names the inventory_krill item as the one to generate.
/// </summary>
public class DROPkrill:DroppableItem
	{
		public DROPkrill()
		{
			this.setSprite("boost_krill");
			this.name = "Srill";
			this.saveString = "drop_krill";
			this.itemToGenerate = "inventory_krill";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
