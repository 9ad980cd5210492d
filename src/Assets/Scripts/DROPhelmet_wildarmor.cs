/// <summary>
/// Wild armor helmet drop that names the wild armor inventory helmet, lowers the head sprite 16
/// units and outlines it yellow.
/// </summary>
public class DROPhelmet_wildarmor:DroppableItem
	{
		public DROPhelmet_wildarmor()
		{
			this.setSprite("human_head_wildarmor_stand");
			this.name = "helmet";
			this.saveString = "drop_wildarmor_head";
			this.itemToGenerate = "inventory_armor_wildarmor_helmet";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-16f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
