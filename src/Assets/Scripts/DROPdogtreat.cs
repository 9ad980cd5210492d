/// <summary>
/// A dog treat drop whose inventory item string, dogtreat, is also its sprite name.
/// </summary>
public class DROPdogtreat:DroppableItem
	{
		public DROPdogtreat()
		{
			this.setSprite("dogtreat");
			this.name = "dog treat";
			this.saveString = "drop_dogtreat";
			this.itemToGenerate = "dogtreat";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
