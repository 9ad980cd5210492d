/// <summary>
/// Stove drop whose item to generate is inventory_station_food_huaman_two. It scatters randomly and
/// is outlined in yellow.
/// </summary>
public class DROPstove:DroppableItem
	{
		
		public DROPstove()
		{
			this.setSprite("drop_stove");
			this.name="stove";
			this.itemToGenerate = "inventory_station_food_huaman_two";
			this.setExplodeVector();
			this.saveString = "drop_stove";
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
		}
	}
