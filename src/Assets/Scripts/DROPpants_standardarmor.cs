/// <summary>
/// Leg armor drop that names the standard armor leggings inventory item to generate, with a yellow
/// outline.
/// </summary>
public class DROPpants_standardarmor:DroppableItem
	{
		public DROPpants_standardarmor()
		{
			this.setSprite("human_legs_standardarmor_stand");
			this.name = "legs";
			this.saveString = "drop_standardarmor_legs";
			this.itemToGenerate = "inventory_armor_standardarmor_leggings";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
