/// <summary>
/// Standard armor helmet drop naming the matching inventory helmet to generate; its head sprite is
/// lowered 16 units and outlined in yellow.
/// </summary>
public class DROPhelmet_standardarmor:DroppableItem
	{
		public DROPhelmet_standardarmor()
		{
			this.setSprite("human_head_standardarmor_stand");
			this.name = "helmet";
			this.saveString = "drop_standardarmor_head";
			this.itemToGenerate = "inventory_armor_standardarmor_helmet";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-16f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
