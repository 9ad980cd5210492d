/// <summary>
/// Leg armor drop naming the freeze leggings inventory item to generate, outlined in yellow on the
/// ground.
/// </summary>
public class DROPlegs_freeze:DroppableItem
	{
		public DROPlegs_freeze()
		{
			this.setSprite("human_legs_freeze_stand");
			this.name = "legs";
			this.saveString = "drop_freeze_legs";
			this.itemToGenerate = "inventory_armor_freeze_leggings";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
