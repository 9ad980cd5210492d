/// <summary>
/// A gun drop whose sprite, save string and inventory item all use the handcannon names, not
/// bountygun.
/// </summary>
public class DROPbountygun:DroppableItem
	{
		public DROPbountygun()
		{
			this.setSprite("drop_handcannon");
			this.name = "gun";
			this.saveString = "drop_handcannon";
			this.itemToGenerate = "inventory_gun_handcannon";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
