/// <summary>
/// A chest drop for the spacesuit chestpiece, its stand sprite lowered 8 units in its container,
/// saved as drop_spacesuit_chest with a yellow outline.
/// </summary>
public class DROPchestpeice_spacesuit:DroppableItem
	{
		public DROPchestpeice_spacesuit()
		{
			this.setSprite("human_chestpiece_spacesuit_stand");
			this.name = "chest";
			this.saveString = "drop_spacesuit_chest";
			this.itemToGenerate = "inventory_armor_spacesuit_chestpeice";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-8f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
