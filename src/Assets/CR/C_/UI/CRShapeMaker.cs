using UnityEngine;

public class CRShapeMaker
{
	//a filled rectangle of the given size, centred on its origin
	public static WTPolygonSprite GetSquare(float width, float height)
	{
		return new WTPolygonSprite(new WTPolygonData(new Vector2[]
		{
			new Vector2(-width / 2f, height / 2f),
			new Vector2(width / 2f, height / 2f),
			new Vector2(width / 2f, -height / 2f),
			new Vector2(-width / 2f, -height / 2f)
		}));
	}
}
