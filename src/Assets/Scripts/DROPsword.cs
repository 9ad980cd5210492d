/// <summary>
/// Sword drop that generates inventory_gun_sword, with a random scatter vector and a yellow
/// outline.
/// </summary>
public class DROPsword:DroppableItem
	{
		
		public DROPsword()
		{
			this.setSprite("drop_sword");
			this.name="sword";
			this.saveString = "drop_sword";
			this.itemToGenerate = "inventory_gun_sword";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
		}
	}
