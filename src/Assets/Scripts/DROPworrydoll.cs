/// <summary>
/// Worry Doll drop that gives quest item 9 with doesntJump set. With no itemToGenerate,
/// getItemToGenerate returns null for it.
/// </summary>
public class DROPworrydoll:DroppableItem
	{
		
		public DROPworrydoll()
		{
			this.setSprite("drop_keycard");
			this.name="Worry Doll";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
			this.detailString = "A worry doll.";
			this.givesQuestItem = true;
			this.questItem = 9;
			this.saveString = "drop_wd";
			this.doesntJump = true;
			
		}
	}
