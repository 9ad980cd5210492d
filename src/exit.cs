using UnityEngine;

//where a room of an Area is left: into the room nextRoomIndex, at its enter idToUse
public class exit
{
	/// <summary>
	/// position is kept apart from x and y; nothing here syncs them.
	/// </summary>
	public Vector2 position;

	public string idToUse;

	public int nextRoomIndex;

	public float x;

	public float y;

	public float width;

	public float height;
}
