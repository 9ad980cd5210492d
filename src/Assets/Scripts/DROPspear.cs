/// <summary>
/// Spear drop that generates inventory_gun_spear, with a random scatter vector and a yellow
/// outline.
/// </summary>
public class DROPspear:DroppableItem
	{
		
		public DROPspear()
		{
			this.setSprite("drop_spear");
			this.name="spear";
			this.saveString = "drop_spear";
			this.itemToGenerate = "inventory_gun_spear";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
		}
	}
