/// <summary>
/// Station drop shown with the navigation icon, naming the human navigation station inventory item
/// to generate.
/// </summary>
public class DROPhumannav:DroppableItem
	{
		public DROPhumannav()
		{
			this.setSprite("inv_nav1");
			this.name = "station";
			this.saveString = "drop_nav";
			this.itemToGenerate = "inventory_station_navigation_huaman_one";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
