/// <summary>
/// Chest drop that generates inventory_armor_plainred_chestpeicetee. It rolls a scatter vector,
/// offsets its base sprite by (0, -8) and gets a yellow outline.
/// </summary>
public class DROPredtee:DroppableItem
	{
		public DROPredtee()
		{
			this.setSprite("human_chestpiece_redtee_stand");
			this.name = "chest";
			this.saveString = "drop_redtee";
			this.itemToGenerate = "inventory_armor_plainred_chestpeicetee";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-8f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
		}
		
	}
