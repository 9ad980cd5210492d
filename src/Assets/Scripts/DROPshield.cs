/// <summary>
/// Riot shield drop, named gun, that generates inventory_gun_riotshield and scatters with a random
/// explode vector.
/// </summary>
public class DROPshield:DroppableItem
	{	
		
		public DROPshield()
		{
			this.setSprite("drop_riotshield");
			this.name="gun";
			this.saveString = "drop_riotshield";
			this.itemToGenerate = "inventory_gun_riotshield";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
			
		}
	}
