using UnityEngine;

//the ring at an actor's feet: lit while the actor is selected (or targeted, then red) and fading out after
public class Halo : CRobject
{
	public bool showTarget;
	private float litTime;

	public Halo()
	{
		setSprite("halo");
	}

	//keeps the halo lit for a moment more; called each frame the actor is selected or targeted
	public void CountOnMe()
	{
		litTime = 1f;
		alpha = 1f;
	}

	public void Update()
	{
		setColor(showTarget ? Color.red : Color.white);
		if (litTime > 0) {
			litTime -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
		} else if (alpha > 0) {
			alpha -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
			if (alpha <= 0) { showTarget = false; }
		}
	}
}
