using UnityEngine;

//an object of a Tiled map's object layer: its type and name, its two custom properties, and where it stands
public class TMXobject
{
	public string type;
	public string name;
	public string property1;
	public string property2;
	public Vector2 spot;
	public float width;
	public float height;
}
