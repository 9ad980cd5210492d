/// <summary>
/// Helmet drop that generates inventory_armor_scanner_helmet. It rolls a scatter vector and offsets
/// its base sprite by (0, -16) in its container.
/// </summary>
public	class DROPscanarm:DroppableItem
	{
		
		public DROPscanarm()
		{
			this.setSprite("human_head_scanner_stand");
			this.name = "helmet";
			this.itemToGenerate = "inventory_armor_scanner_helmet";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-16f);
			this.saveString = "drop_scanarmor";
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
		}
	}
