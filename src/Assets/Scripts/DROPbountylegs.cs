/// <summary>
/// A legs drop with the bounty legs sprite left at its default place in the container, generating
/// the bounty leggings.
/// </summary>
public class DROPbountylegs:DroppableItem
	{
		public DROPbountylegs()
		{
			this.setSprite("human_legs_bounty_stand");
			this.name = "legs";
			this.saveString = "drop_bounty_legs";
			this.itemToGenerate = "inventory_armor_bounty_leggings";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
