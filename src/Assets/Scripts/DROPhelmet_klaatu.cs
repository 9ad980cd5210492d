/// <summary>
/// Klaatu helmet drop that names the klaatu inventory helmet to generate, lowers its sprite 16
/// units, and outlines it yellow.
/// </summary>
public class DROPhelmet_klaatu:DroppableItem
	{
		public DROPhelmet_klaatu()
		{
			this.setSprite("human_head_klaatu_stand");
			this.name = "helmet";
			this.saveString = "drop_klaatuhelmet";
			this.itemToGenerate = "inventory_armor_klaatu_helmet";
			this.setExplodeVector();
			this.manuallyMoveBaseSpriteInContainer(0f,-16f);
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);
		}
	}
