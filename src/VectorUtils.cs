/*
 * Tests whether two 2D segments meet, using cross-product signs to find which side of each segment
 * the other's ends lie on.
 */
using UnityEngine;

public class VectorUtils
{
	//true when segment a1-a2 crosses or touches segment b1-b2
	public static bool SegmentsIntersect(Vector2 a1, Vector2 a2, Vector2 b1, Vector2 b2) {
		float d1 = Cross(b2 - b1, a1 - b1);
		float d2 = Cross(b2 - b1, a2 - b1);
		float d3 = Cross(a2 - a1, b1 - a1);
		float d4 = Cross(a2 - a1, b2 - a1);
		// Opposite nonzero signs on both pairs mean a proper crossing.
		if (((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0))) { return true; }
		// A zero sign puts that end on the other segment's line, and the box test decides; a
		// (0,0)-(2,0), b (1,0)-(1,5) gives d3 = 0 with b1 inside, so true.
		return (d1 == 0 && OnSegment(b1, b2, a1)) || (d2 == 0 && OnSegment(b1, b2, a2))
			|| (d3 == 0 && OnSegment(a1, a2, b1)) || (d4 == 0 && OnSegment(a1, a2, b2));
	}

	private static float Cross(Vector2 u, Vector2 v) {
		return u.x * v.y - u.y * v.x;
	}

	private static bool OnSegment(Vector2 p, Vector2 q, Vector2 r) {
		return r.x >= System.Math.Min(p.x, q.x) && r.x <= System.Math.Max(p.x, q.x) && r.y >= System.Math.Min(p.y, q.y) && r.y <= System.Math.Max(p.y, q.y);
	}
}
