/// <summary>
/// Tau helmet drop that names the tau inventory helmet to generate, with its head sprite lowered 16
/// units and a yellow outline.
/// </summary>
public class DROPhelmet_tau:DroppableItem
	{
		public DROPhelmet_tau()
		{
			this.setSprite("human_head_tau_stand");
			this.name = "helmet";
			this.saveString = "drop_tau_head";
			this.itemToGenerate = "inventory_armor_tau_helmet";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-16f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
