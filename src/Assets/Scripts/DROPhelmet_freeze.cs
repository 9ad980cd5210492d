/// <summary>
/// A helmet drop showing the freeze head sprite lowered 16 units in its container, saved as
/// drop_freeze_helmet and generating the freeze helmet.
/// </summary>
public class DROPhelmet_freeze:DroppableItem
	{
		public DROPhelmet_freeze()
		{
			this.setSprite("human_head_freeze_stand");
			this.name = "helmet";
			this.saveString = "drop_freeze_helmet";
			this.itemToGenerate = "inventory_armor_freeze_helmet";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-16f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
