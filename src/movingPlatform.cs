using UnityEngine;

//a platform that goes to and fro between its start less endLeftX and its start plus endRightX
public class movingPlatform : specialTile
{
	public movingPlatform(Vector2 position, float endRightX, float endLeftX)
	{
		this.setSprite("movingPlatform");
		this.isPlatform = true;
		this.x = position.x;
		this.y = position.y;
		// setCanMove takes position, not x, as the origin of both ends.
		this.setCanMove(position, endRightX, endLeftX);
	}
}
