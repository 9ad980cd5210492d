/// <summary>
/// Spacesuit helmet drop, drawn with the fishbowl head sprite lowered 16 units and a yellow
/// outline, that names the spacesuit inventory helmet.
/// </summary>
public class DROPhelmet_spacesuit:DroppableItem
	{
		public DROPhelmet_spacesuit()
		{
			this.setSprite("human_head_armor-fishbowl_stand");
			this.name = "helmet";
			this.saveString = "drop_spacesuit_head";
			this.itemToGenerate = "inventory_armor_spacesuit_helmet";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-16f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
