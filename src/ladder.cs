//a ladder of a map: crewmen and AStar climb it
public class ladder : specialTile
{
	public ladder()
	{
		this.isLadder = true;
		// Every ladder gets this fixed 16 by 16 size.
		this.width = 16;
		this.height = 16;
	}
}
