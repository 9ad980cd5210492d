/// <summary>
/// A chest drop showing the power-armour chest sprite lowered 8 units in its container, saved as
/// drop_powerarmor and generating the power-armour chestpiece.
/// </summary>
public class DROParmor_powerarmor:DroppableItem
	{
		public DROParmor_powerarmor()
		{
			this.setSprite("human_chestpiece_powerarmor_stand");
			this.name = "chest";
			this.saveString = "drop_powerarmor";
			this.itemToGenerate = "inventory_armor_powerarmor_chestpeice";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-8f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
