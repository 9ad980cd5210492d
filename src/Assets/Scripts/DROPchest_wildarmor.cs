/// <summary>
/// A chest drop for the wild armour chestpiece, its stand sprite lowered 8 units in its container
/// and saved as drop_wildarmor_chest.
/// </summary>
public class DROPchest_wildarmor:DroppableItem
	{
		public DROPchest_wildarmor()
		{
			this.setSprite("human_chestpiece_wildarmor_stand");
			this.name = "chest";
			this.saveString = "drop_wildarmor_chest";
			this.itemToGenerate = "inventory_armor_wildarmor_chestpeice";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-8f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
