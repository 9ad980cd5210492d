/// <summary>
/// A chest drop for the tau chestpiece with its sprite lowered 8 units, outlined in yellow and
/// saved as drop_tau_chest.
/// </summary>
public class DROPchest_tau:DroppableItem
	{
		public DROPchest_tau()
		{
			this.setSprite("human_chestpiece_tau_stand");
			this.name = "chest";
			this.saveString = "drop_tau_chest";
			this.itemToGenerate = "inventory_armor_tau_chestpeice";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-8f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
