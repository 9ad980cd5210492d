/// <summary>
/// Plain ammo drop with a random scatter vector and no outline.
/// </summary>
public class ammo:DroppableItem
	{
		
		public ammo()
		{
			this.setSprite("ammo");
			this.name = "ammo";
			this.saveString = "ammo";
			this.itemToGenerate = "ammo";
			this.setExplodeVector();
		}
	}
