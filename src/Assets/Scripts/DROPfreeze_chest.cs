/// <summary>
/// A chest drop for the freeze chestpiece, its stand sprite lowered 8 units in its container, saved
/// as drop_freezechest.
/// </summary>
public class DROPfreeze_chest:DroppableItem
	{
		public DROPfreeze_chest()
		{
			this.setSprite("human_chestpiece_freeze_stand");
			this.name = "chest";
			this.saveString = "drop_freezechest";
			this.itemToGenerate = "inventory_armor_freeze_chestpeice";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-8f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
