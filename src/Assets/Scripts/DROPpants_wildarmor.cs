/// <summary>
/// Leg armor drop that names the wild armor leggings inventory item to generate, with a yellow
/// outline.
/// </summary>
public class DROPpants_wildarmor:DroppableItem
	{
		public DROPpants_wildarmor()
		{
			this.setSprite("human_legs_wildarmor_stand");
			this.name = "legs";
			this.saveString = "drop_wildarmor_legs";
			this.itemToGenerate = "inventory_armor_wildarmor_leggings";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
