/// <summary>
/// Key card drop flagged as a key with id rk. It sets no itemToGenerate, so getItemToGenerate
/// returns null for it.
/// </summary>
public class DROPreekompensa:DroppableItem
	{
		
		public DROPreekompensa()
		{
			this.setSprite("drop_keycard");
			this.name = "Key Card";
			this.setExplodeVector();
			this.saveString = "drop_bhkey";
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
			this.detailString = "A special code for Reekompensa";
			this.isKey = true;
			this.id = "rk";
		}
	}
