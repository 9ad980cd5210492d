/// <summary>
/// Leg armor drop naming the holy leggings inventory item to generate, outlined in yellow on the
/// ground.
/// </summary>
public class DROPlegs_holy:DroppableItem
	{
		public DROPlegs_holy()
		{
			this.setSprite("human_legs_holy_stand");
			this.name = "legs";
			this.saveString = "drop_holylegs";
			this.itemToGenerate = "inventory_armor_holy_leggings";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
