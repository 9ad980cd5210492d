/// <summary>
/// Plates drop that rolls a random scatter vector, gets a yellow outline and names armorplates as
/// the item to generate.
/// </summary>
public class DROPrepairplate:DroppableItem
	{
		
		public DROPrepairplate()
		{
			this.setSprite("drop_plates");
			this.name = "plates";
			this.itemToGenerate = "armorplates";
			this.setExplodeVector();
			this.saveString = "drop_repplates";
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
		}
	}
