/// <summary>
/// A chest drop with the hazmat chest sprite lowered 8 units in its container, saved as
/// drop_hazmat_chest and generating the hazmat chestpiece.
/// </summary>
public class DROPchest_hazmat:DroppableItem
	{
		public DROPchest_hazmat()
		{
			this.setSprite("human_chestpiece_hazmat_stand");
			this.name = "chest";
			this.saveString = "drop_hazmat_chest";
			this.itemToGenerate = "inventory_armor_hazmat_chestpeice";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-8f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
