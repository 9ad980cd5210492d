/// <summary>
/// A healthpack drop saved as drop_healthpack20 whose inventory item is healthpack20, shown with
/// the plain drop_healthpack sprite.
/// </summary>
public class DROPhealthpack20:DroppableItem
	{
		public DROPhealthpack20()
		{
			this.setSprite("drop_healthpack");
			this.name = "healthpack";
			this.saveString = "drop_healthpack20";
			this.itemToGenerate = "healthpack20";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
