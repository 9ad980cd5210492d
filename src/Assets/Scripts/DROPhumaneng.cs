/// <summary>
/// Station drop shown with the engineering icon that names the human engineering station inventory
/// item to generate.
/// </summary>
public class DROPhumaneng:DroppableItem
	{
		public DROPhumaneng()
		{
			this.setSprite("inv_eng1");
			this.name = "station";
			this.saveString = "drop_eng";
			this.itemToGenerate = "inventory_station_engineering_huaman_one";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
