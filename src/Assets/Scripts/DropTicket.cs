/// <summary>
/// Ticket drop that derives directly from DroppableItem yet is flagged isStarmap at level 5. It
/// gives quest item 18 and sets doesntJump.
/// </summary>
public class DropTicket:DroppableItem
	{
		
		public DropTicket()
		{
			this.setSprite("drop_keycard");
			this.saveString = "drop_ticket";
			this.isStarmap = true;
			this.level = 5;
			this.name = "drop_ticket";
			this.detailString = "New Item Added to Log";
			this.givesQuestItem = true;
			this.questItem = 18;
			this.doesntJump = true;
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
		}
	}
