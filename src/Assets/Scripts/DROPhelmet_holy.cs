/// <summary>
/// Holy helmet drop that names the holy inventory helmet to generate, lowers its head sprite 16
/// units and outlines it in yellow.
/// </summary>
public class DROPhelmet_holy:DroppableItem
	{
		public DROPhelmet_holy()
		{
			this.setSprite("human_head_holy_stand");
			this.name = "helmet";
			this.saveString = "drop_holyhead";
			this.itemToGenerate = "inventory_armor_holy_helmet";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-16f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
