/// <summary>
/// Station drop shown with the scanner icon, naming the human scanner station inventory item to
/// generate.
/// </summary>
public class DROPhumanscan:DroppableItem
	{
		public DROPhumanscan()
		{
			this.setSprite("inv_scan1");
			this.name = "station";
			this.saveString = "drop_scan";
			this.itemToGenerate = "inventory_station_scanner_huaman_one";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
