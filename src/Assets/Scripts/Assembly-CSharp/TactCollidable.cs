/*
 * An obstacle in the tactical view that a TacticalObject knocks away. When their bounding boxes
 * overlap, CheckForCollision records the hitter's position and starts a 20-unit cooldown. From
 * then on, update moves the obstacle away from that point each frame at maxSpeed minus 0.001 per
 * size step.
 */
using UnityEngine;

public class TactCollidable : CRobject
{
	private int size;

	public TacticalObject lastCollision;

	public bool collide;

	public float lastCollisionCountdown;

	public float maxSpeed = 0.001f;

	private Vector2 negGoal = Vector2.zero;

	public TactCollidable(int s)
	{
		size = s;
		setSprite("asteroids" + s);
	}

	public void update()
	{
		if (lastCollisionCountdown > 0f)
		{
			lastCollisionCountdown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
		}
		if (collide)
		{
			collide = false;
		}
		if (!(negGoal != Vector2.zero))
		{
			return;
		}
		float left = x;
		float bottom = y;
		float x2 = negGoal.x;
		float y2 = negGoal.y;
		float num = Mathf.Sqrt((x2 - left) * (x2 - left) + (y2 - bottom) * (y2 - bottom));
		float num2 = maxSpeed - (float)size * 0.001f;
		float num3 = num2 * (x2 - left) / num;
		float num4 = num2 * (y2 - bottom) / num;
		x -= num3 * SettingsManager.modspeed * Time.deltaTime;
		y -= num4 * SettingsManager.modspeed * Time.deltaTime;
	}

	public void CheckForCollision(TacticalObject ob)
	{
		if (!(lastCollisionCountdown > 0f) && ob != lastCollision && RXRectExtensions.CheckIntersect(boundingBox(), ob.boundingBox()))
		{
			lastCollisionCountdown = 20f;
			lastCollision = ob;
			// maxSpeed becomes engineSpeed × size / 9, so bigger obstacles are pushed faster. For
			// example, engineSpeed 0.9 and size 3 give 0.3.
			float num = ob.engineSpeed - ob.engineSpeed / 9f * (float)size;
			negGoal = new Vector2(ob.x, ob.y);
			if (ob.isMoving && ob.engineSpeed - num > 0f)
			{
				maxSpeed = ob.engineSpeed - num;
			}
		}
	}
}
