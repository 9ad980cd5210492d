/// <summary>
/// Vitality Boost drop with a yellow outline that names the inventory_hp20 item to generate.
/// </summary>
public class DROPhp20:DroppableItem
	{
		public DROPhp20()
		{
			this.setSprite("boost_hp20");
			this.name = "Vitality Boost";
			this.saveString = "drop_hp20";
			this.itemToGenerate = "inventory_hp20";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
