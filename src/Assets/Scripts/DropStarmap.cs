/// <summary>
/// Base starmap drop with the default drop_interscalteno sprite and a yellow outline.
/// </summary>
public class DropStarmap:DroppableItem
	{
		public DropStarmap()
		{
			this.setSprite("drop_interscalteno");
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
			
		}
		
		
	}
