/// <summary>
/// Leg armor drop that names the tau leggings inventory item to generate, with a yellow outline.
/// </summary>
public class DROPpants_tau:DroppableItem
	{
		public DROPpants_tau()
		{
			this.setSprite("human_legs_tau_stand");
			this.name = "legs";
			this.saveString = "drop_tau_legs";
			this.itemToGenerate = "inventory_armor_tau_leggings";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
