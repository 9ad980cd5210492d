/// <summary>
/// Tribal helmet drop naming the tribal inventory helmet to generate; its head sprite sits 16 units
/// lower and is outlined yellow.
/// </summary>
public class DROPhelmet_tribal:DroppableItem
	{
		public DROPhelmet_tribal()
		{
			this.setSprite("human_head_tribal_stand");
			this.name = "helmet";
			this.saveString = "drop_tribal_head";
			this.itemToGenerate = "inventory_armor_tribal_helmet";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-16f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
