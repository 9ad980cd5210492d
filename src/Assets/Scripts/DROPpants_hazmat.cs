/// <summary>
/// Leg armor drop naming the hazmat leggings inventory item to generate, with a yellow outline.
/// </summary>
public class DROPpants_hazmat:DroppableItem
	{
		public DROPpants_hazmat()
		{
			this.setSprite("human_legs_hazmat_stand");
			this.name = "legs";
			this.saveString = "drop_hazmat_legs";
			this.itemToGenerate = "inventory_armor_hazmat_leggings";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
