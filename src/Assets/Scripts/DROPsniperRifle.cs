/// <summary>
/// Sniper drop that generates inventory_gun_sniper and scatters with a random explode vector under
/// a yellow outline.
/// </summary>
public class DROPsniperRifle:DroppableItem
	{
		
		public DROPsniperRifle()
		{
			this.setSprite("drop_sniper");
			this.name="sniper";
			this.saveString = "drop_sniper";
			this.itemToGenerate = "inventory_gun_sniper";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
		}
	}
