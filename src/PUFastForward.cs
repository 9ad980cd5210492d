using System;

// Whether the planet is running at double speed: the fast-forward button is on and nothing has paused the game
// (the same test PlanetManager.HandleSpeedCheck makes before it runs two updates a frame).
public class PUFastForward
{
	public static bool FastForward()
	{
		return UI_PauseButton.FastForward() && !PauseManager.pause && !PauseManager.tacticalPause;
	}
}
