/// <summary>
/// A chest drop for the standard armour chestpiece, its stand sprite lowered 8 units like the other
/// chest drops here, saved as drop_standardarmor_chest.
/// </summary>
public class DROPchest_standardarmor:DroppableItem
	{
		public DROPchest_standardarmor()
		{
			this.setSprite("human_chestpiece_standardarmor_stand");
			this.name = "chest";
			this.saveString = "drop_standardarmor_chest";
			this.itemToGenerate = "inventory_armor_standardarmor_chestpeice";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-8f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
