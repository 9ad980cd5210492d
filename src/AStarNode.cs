using UnityEngine;

//a node of AStar's search: a standing point of the map, its cost so far (g), its estimate to the end (h), f = g + h,
//and how many tiles it is above the ground
public class AStarNode
{
	public Vector2 point;

	public int f;

	public int g;

	public int h;

	public int distanceFromGround;

	public AStarNode parentNode;

	public AStarNode(Vector2 p, Vector2 start, Vector2 end, int fromGround)
	{
		distanceFromGround = fromGround;
		reAssignNode(p, end);
	}

	public float y
	{
		get { return point.y; }
	}

	public Vector2 GetPosition()
	{
		return point;
	}

	public void addParent(AStarNode t, Vector2 end)
	{
		parentNode = t;
		g += t.g;
		f = g + h;
	}

	public void reAssignNode(Vector2 p, Vector2 end)
	{
		point = p;
		g = 0;
		h = (int)(Mathf.Abs(p.x - end.x) + Mathf.Abs(p.y - end.y));
		f = h;
	}
}
