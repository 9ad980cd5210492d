/// <summary>
/// Temporal Stone drop that shows boost_psychic with a yellow outline, rolls a random scatter
/// vector and names inventory_psychic as its item to generate.
/// </summary>
public class DROPpsychic:DroppableItem
	{
		
		public DROPpsychic()
		{
			this.setSprite("boost_psychic");
			this.name = "Temporal Stone";
			this.itemToGenerate = "inventory_psychic";
			this.setExplodeVector();
			this.saveString = "drop_psychic";
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
		}
	}
