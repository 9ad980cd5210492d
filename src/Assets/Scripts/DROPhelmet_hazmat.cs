/// <summary>
/// Dropped helmet pickup naming the hazmat inventory helmet to generate, with a yellow outline and
/// its head sprite lowered 16 units in its container.
/// </summary>
public class DROPhelmet_hazmat:DroppableItem
	{
		public DROPhelmet_hazmat()
		{
			this.setSprite("human_head_hazmat_stand");
			this.name = "helmet";
			this.saveString = "drop_hazmat_helmet";
			this.itemToGenerate = "inventory_armor_hazmat_helmet";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-16f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
