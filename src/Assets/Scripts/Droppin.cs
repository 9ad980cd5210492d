/// <summary>
/// Starmap-flagged pin drop at level 4 that gives quest item 19. It sets no item to generate.
/// </summary>
public	class Droppin:DroppableItem
	{
		
	
		
		public Droppin()
		{
			this.setSprite("drop_keycard");
			this.saveString = "drop_pin";
			this.name = "Drop_pine";
			this.detailString = "New Item Added to Log";
			this.givesQuestItem = true;
			this.questItem = 19;
			this.isStarmap = true;
			this.level = 4;
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
		}
	}
