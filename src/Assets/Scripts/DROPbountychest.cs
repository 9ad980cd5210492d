/// <summary>
/// Builds the bounty chestpiece drop; setOutlineColor must follow setupOutline, which creates the
/// outline sprites it colours.
/// </summary>
public class DROPbountychest:DroppableItem
	{
		public DROPbountychest()
		{
			this.setSprite("human_chestpiece_bounty_stand");
			this.name = "chest";
			this.saveString = "drop_bounty_chest";
			this.itemToGenerate = "inventory_armor_bounty_chestpeice";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-8f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
