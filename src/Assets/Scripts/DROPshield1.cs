/// <summary>
/// Shield boost drop that generates inventory_shield, rolls a random scatter vector and is outlined
/// in yellow.
/// </summary>
public class DROPshield1:DroppableItem
	{
		
		public DROPshield1()
		{
			this.setSprite("boost_shield");
			this.name="shield";
			this.itemToGenerate = "inventory_shield";
			this.setExplodeVector();
			this.saveString = "drop_shield";
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
		}
	}
