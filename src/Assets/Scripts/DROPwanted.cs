/// <summary>
/// Wanted poster drop that gives quest item 20 and sets doesntJump. It sets no itemToGenerate, so
/// getItemToGenerate returns null.
/// </summary>
public	class DROPwanted:DroppableItem
	{
		
		public DROPwanted()
		{
			this.setSprite("drop_keycard");
			this.name="Wanted";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
			this.detailString = "A wanted poster. You want it.";
			this.givesQuestItem = true;
			this.questItem = 20;
			this.saveString = "drop_wanted";
			this.doesntJump = true;
			
		}
	}
