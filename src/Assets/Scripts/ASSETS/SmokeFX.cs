using UnityEngine;

//a puff of smoke (or a spark) that drifts from startpoint towards direction at speed and fades out; run by SpecialFX.addSmokeToList
public class SmokeFX : CRobject
{
	public Vector2 startpoint;
	public Vector2 direction;
	public float speed;
	public bool complete;

	public SmokeFX()
	{
		setSprite("smoke");
	}

	public void update()
	{
		Vector2 way = direction - startpoint;
		if (way != Vector2.zero) {
			way = way.normalized * speed * 0.5f * SettingsManager.modspeed * Time.deltaTime;
			x += way.x;
			y += way.y;
		}
		alpha -= 0.02f * SettingsManager.modspeed * Time.deltaTime;
		if (alpha <= 0) { complete = true; }
	}
}
