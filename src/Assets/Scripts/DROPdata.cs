//a piece of data lying on a planet map (TMX object of type "data"); its name is the sprite
public class DROPdata:DroppableItem
	{
		public DROPdata(string str)
		{
			this.setSprite(str);
			this.name = str;
			this.saveString = str;
			this.doesntJump = true;
		}
		
		//raises the zone's level to lvl when picked up
		public void setAsDropZoneData(string zone, int lvl)
		{
			this.id = zone;
			this.level = lvl;
			this.adjustPLanetLevel = true;
		}
		
		//counts towards the planet's objective when picked up
		public void setAsObjective(string str)
		{
			this.detailString = str;
			this.justData = true;
			this.isObjective = true;
		}
		
		public void setAsJustData(string str)
		{
			this.detailString = str;
			this.justData = true;
		}
	}
