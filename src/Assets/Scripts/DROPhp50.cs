/// <summary>
/// Greater Vitality Boost drop, outlined yellow, naming the inventory_hp50 item as the one to
/// generate.
/// </summary>
public class DROPhp50:DroppableItem
	{
		public DROPhp50()
		{
			this.setSprite("boost_hp50");
			this.name = "Greater Vitality Boost";
			this.saveString = "drop_hp50";
			this.itemToGenerate = "inventory_hp50";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
