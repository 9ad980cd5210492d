/// <summary>
/// Zap Zat drop that calls CancelExplode instead of rolling a vector, so finishedExplode is true
/// from the start.
/// </summary>
public class DROPzapzat:DroppableItem
	{
		
		public DROPzapzat()
		{
			this.setSprite("boost_zapzat");
			this.name="Zap Zat";
			this.itemToGenerate = "inventory_zapzat";
			this.CancelExplode();
			this.saveString = "drop_zapzat";
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
			
		}
	}
