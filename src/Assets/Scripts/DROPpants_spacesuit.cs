/// <summary>
/// Leg armor drop that names the spacesuit leggings inventory item to generate, with a yellow
/// outline.
/// </summary>
public class DROPpants_spacesuit:DroppableItem
	{
		public DROPpants_spacesuit()
		{
			this.setSprite("human_legs_spacesuit_stand");
			this.name = "legs";
			this.saveString = "drop_spacesuit_legs";
			this.itemToGenerate = "inventory_armor_spacesuit_leggings";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
