/// <summary>
/// Helmet drop that generates inventory_armor_zero_helmet. It rolls a scatter vector and offsets
/// its base sprite by (0, -16) in its container.
/// </summary>
public class DROPzero:DroppableItem
	{
		
		public DROPzero()
		{
			this.setSprite("human_head_zero_stand");
			this.name = "helmet";
			this.itemToGenerate = "inventory_armor_zero_helmet";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-16f);
			this.saveString = "drop_zero";
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
		}
		
	}
