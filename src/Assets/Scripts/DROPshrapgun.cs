/// <summary>
/// Shrap Gun drop that generates inventory_gun_shrapgun, with a random scatter vector and a yellow
/// outline.
/// </summary>
public class DROPshrapgun:DroppableItem
	{
		
		public DROPshrapgun()
		{
			this.setSprite("drop_shrapgun");
			this.name="Shrap Gun";
			this.saveString = "drop_shrapgun";
			this.itemToGenerate = "inventory_gun_shrapgun";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
		}
	}
