/// <summary>
/// Chest armor drop naming the mechsuit chestpiece inventory item; its sprite is lowered 8 units,
/// half the shift the helmet drops use.
/// </summary>
public class DROPmechsuit:DroppableItem
	{
		public DROPmechsuit()
		{
			this.setSprite("human_chestpiece_mechsuit_stand");
			this.name = "chest";
			this.saveString = "drop_mechsuit";
			this.itemToGenerate = "inventory_armor_mechsuit_chestpeice";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-8f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
