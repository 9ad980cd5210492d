/// <summary>
/// Gun drop for inventory_gun_rocketlauncher, named gun, with a random scatter vector and a yellow
/// outline.
/// </summary>
public class DROProcketlauncher:DroppableItem
	{
		
		public DROProcketlauncher()
		{
			this.setSprite("drop_rocketlauncher");
			this.name="gun";
			this.saveString = "drop_rocketlauncher";
			this.itemToGenerate = "inventory_gun_rocketlauncher";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
		}
	}
