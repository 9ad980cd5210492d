/// <summary>
/// Leg armor drop that names the tribal leggings inventory item to generate, with a yellow outline.
/// </summary>
public class DROPlegs_tribal:DroppableItem
	{
		public DROPlegs_tribal()
		{
			this.setSprite("human_legs_tribal_stand");
			this.name = "legs";
			this.saveString = "drop_tribal_legs";
			this.itemToGenerate = "inventory_armor_tribal_leggings";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
