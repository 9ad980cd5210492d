/// <summary>
/// A chest drop for the tribal chestpiece, its stand sprite lowered 8 units in its container, saved
/// as drop_tribal_chest.
/// </summary>
public class DROPchest_tribal:DroppableItem
	{
		public DROPchest_tribal()
		{
			this.setSprite("human_chestpiece_tribal_stand");
			this.name = "chest";
			this.saveString = "drop_tribal_chest";
			this.itemToGenerate = "inventory_armor_tribal_chestpeice";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-8f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
