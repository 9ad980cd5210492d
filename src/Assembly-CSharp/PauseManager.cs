using System;

public class PauseManager
{
	// The whole game stands still (a menu or the Steam overlay is open).
	public static bool pause;

	// The player paused the action to give orders.
	public static bool tacticalPause;

	// A window is open over the game: the world runs but does not take clicks.
	public static bool softPause;

	// The game window has the focus (SceneManager.OnApplicationFocus).
	public static bool viewingScreen;

	// The pause was set by the Steam overlay, so closing it lifts the pause again.
	public static bool SteamPause;
}
