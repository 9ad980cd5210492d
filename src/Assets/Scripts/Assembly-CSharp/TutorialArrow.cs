/*
 * A tutorial pointer whose alpha rises and falls between 0 and 1, with updown 0 while fading out.
 * Direction 1, 2 or 3 rotates it by 90, 180 or -90 degrees, and any other value leaves it
 * unrotated. At each peak, while it is in a container, 49 of 100 rolls spawn a bling effect offset
 * toward its upper right.
 */
using UnityEngine;

public class TutorialArrow : CRobject
{
	private int updown;

	public int currentLevel = 99;

	public TutorialArrow(int direction)
	{
		setSprite("tarrow");
		if (direction == 1)
		{
			setBaseRotation(90f);
		}
		else if (direction == 2)
		{
			setBaseRotation(180f);
		}
		else if (direction == 3)
		{
			setBaseRotation(-90f);
		}
	}

	public void Update()
	{
		if (updown == 0)
		{
			alpha -= 0.025f * SettingsManager.modspeed * Time.deltaTime;
			if (alpha <= 0f)
			{
				updown = 1;
			}
			return;
		}
		alpha += 0.025f * SettingsManager.modspeed * Time.deltaTime;
		if (alpha >= 1f)
		{
			if (container != null && Random.Range(0, 100) > 50)
			{
				FXObject fXObject = new FXObject();
				fXObject.callBling();
				AddChild(fXObject);
				fXObject.SetPosition(GetPosition());
				fXObject.x += width / 2f;
				fXObject.y += height / 4f;
				container.AddChild(fXObject);
				SpecialFX.runSpecialEffect(fXObject);
			}
			updown = 0;
		}
	}
}
