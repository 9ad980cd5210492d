/// <summary>
/// Leg armor drop that names the klaatu leggings inventory item to generate, outlined yellow.
/// </summary>
public class DROPpants_klaatu:DroppableItem
	{
		public DROPpants_klaatu()
		{
			this.setSprite("human_legs_klaatu_stand");
			this.name = "legs";
			this.saveString = "drop_klaatulegs";
			this.itemToGenerate = "inventory_armor_klaatu_leggings";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
