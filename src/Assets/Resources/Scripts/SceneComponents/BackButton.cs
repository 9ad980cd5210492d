/*
 * Shows a return panel with a button set half a unit down, shifted left by half its width and then
 * right by 3. On release it plays a click and sets the static goToMain flag, but only while the
 * flag is unset and either the game is not paused or crew are on a planet.
 */
using UnityEngine;

public class BackButton : CRobject
{
	FButton button;
	public static bool goToMain = false;
	public BackButton():base()
	{
		setSprite("returnUI");
		button = new FButton("returnBTNUP","returnBTNDOWN");
		button.y -= .5f;
		button.x -= button.sprite.width/2.0f;
		button.x += 3f;
		this.AddChild(button);
		button.SignalRelease += HandleSignalRelease;
	}
	void HandleSignalRelease (FButton button)
	{
		if(!goToMain && !PauseManager.pause)
		{
			CRSoundManager.playSoundEffect("click");
			goToMain = true;
		}
		else if(!goToMain && CrewmenManager.onPlanet)
		{
			CRSoundManager.playSoundEffect("click");
			goToMain = true;
		}
	}
}
