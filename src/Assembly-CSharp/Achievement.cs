/*
 * Reads one Steam achievement's unlocked state into found; retrieved reports whether the query
 * succeeded.
 */
using Steamworks;

public class Achievement
{
	public Achievement(string name, string id, out bool retrieved)
	{
		this.name = name;
		this.id = id;
		retrieved = SteamUserStats.GetAchievement(id, out this.found);
	}

	public string name;

	public string id;

	public bool found;
}
