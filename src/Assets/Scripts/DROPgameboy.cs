/// <summary>
/// A gun drop with the gameboy sprite, saved as drop_gameboy and generating the gameboy inventory
/// gun.
/// </summary>
public class DROPgameboy:DroppableItem
	{
		public DROPgameboy()
		{
			this.setSprite("drop_gameboy");
			this.name = "gun";
			this.saveString = "drop_gameboy";
			this.itemToGenerate = "inventory_gun_gameboy";
			this.setExplodeVector();
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
