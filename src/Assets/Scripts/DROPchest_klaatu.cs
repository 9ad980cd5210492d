/// <summary>
/// A chest drop for the klaatu chestpiece, with its sprite lowered 8 units in its container, saved
/// under drop_klaatuchest.
/// </summary>
public class DROPchest_klaatu:DroppableItem
	{
		public DROPchest_klaatu()
		{
			this.setSprite("human_chestpiece_klaatu_stand");
			this.name = "chest";
			this.saveString = "drop_klaatuchest";
			this.itemToGenerate = "inventory_armor_klaatu_chestpeice";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-8f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
