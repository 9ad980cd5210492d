using UnityEngine;

//a cell of TMXMap.tiles, the collision grid built from the obstacles layer: where the tile stands, its size,
//its atlas element and its place [column, row from the top] in the layer's tempTiles
public class TileData
{
	public string element;

	public float x;

	public float y;

	public float width;

	public float height;

	public bool collide;

	public bool noPath;

	private int arrayX;

	private int arrayY;

	public TileData(string element, float x, float y, float width, float height, int arrayX, int arrayY, bool collide)
	{
		this.element = element;
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
		this.arrayX = arrayX;
		this.arrayY = arrayY;
		this.collide = collide;
	}

	public int[] GetArrayPOsition()
	{
		return new int[] { arrayX, arrayY };
	}

	public Vector2 GetPosition()
	{
		return new Vector2(x, y);
	}
}
