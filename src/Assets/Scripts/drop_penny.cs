/// <summary>
/// Dynium Penny drop shown with coin_gold1. It gives quest item 23 with doesntJump set and has no
/// item to generate.
/// </summary>
public class drop_penny:DroppableItem
	{
		
		public drop_penny()
		{
			this.setSprite("coin_gold1");
			this.name="Dynium Penny";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
			this.detailString = "A very old currency.";
			this.givesQuestItem = true;
			this.questItem = 23;
			this.saveString = "drop_penny";
			this.doesntJump = true;
			
		}
		
	}
