/// <summary>
/// A chest drop for the holy chestpiece; its sprite is lowered 8 units, it is outlined in yellow
/// and it is saved as drop_holychest.
/// </summary>
public class DROPchest_holy:DroppableItem
	{
		public DROPchest_holy()
		{
			this.setSprite("human_chestpiece_holy_stand");
			this.name = "chest";
			this.saveString = "drop_holychest";
			this.itemToGenerate = "inventory_armor_holy_chestpeice";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-8f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
