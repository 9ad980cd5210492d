/// <summary>
/// Health pack drop that generates healthpack, is scattered by a random vector and is outlined in
/// yellow.
/// </summary>
public class healthPack:DroppableItem
	{
		
		public healthPack()
		{
			this.setSprite("drop_healthpack");
			this.name="healthpack";
			this.saveString = "healthpack";
			this.itemToGenerate = "healthpack";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
		}
	}
