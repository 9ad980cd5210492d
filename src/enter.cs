using UnityEngine;

//where a room of an Area is entered, found by its id
public class enter
{
	/// <summary>
	/// position is kept apart from x and y; nothing here syncs them.
	/// </summary>
	public Vector2 position;

	public string id;

	public float x;

	public float y;

	public float width;

	public float height;
}
