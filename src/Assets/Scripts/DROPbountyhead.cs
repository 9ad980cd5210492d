/// <summary>
/// A helmet drop showing the bounty head sprite lowered 16 units in its container, twice the chest
/// drops' offset, generating the bounty helmet.
/// </summary>
public class DROPbountyhead:DroppableItem
	{
		public DROPbountyhead()
		{
			this.setSprite("human_head_bounty_stand");
			this.name = "helmet";
			this.saveString = "drop_bounty_head";
			this.itemToGenerate = "inventory_armor_bounty_helmet";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-16f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
