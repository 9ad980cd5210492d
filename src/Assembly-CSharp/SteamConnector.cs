/*
 * Handles Steam achievements and pauses the game while the Steam overlay is open. An achievement
 * can be set only after a stats callback for the matching app id has set gotStats. The overlay
 * handler uses PauseManager.SteamPause to tell its own pause apart from one the player chose.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Steamworks;
using UnityEngine;

public class SteamConnector : MonoBehaviour
{
	private void Start()
	{
	}

	private static void SetupPOssibleAchievements()
	{
		SteamConnector.possibleAchievements = new List<Achievement>();
		bool flag = false;
		Achievement item = new Achievement("test", "achievement_00", out flag);
		SteamConnector.possibleAchievements.Add(item);
	}

	/// <summary>
	/// Creates both lists on first use; the loop matches on id and name together.
	/// </summary>
	public static void AddAchievement(string str, string id)
	{
		if (SteamConnector.possibleAchievements == null)
		{
			SteamConnector.SetupPOssibleAchievements();
		}
		if (SteamConnector.achievements == null)
		{
			SteamConnector.achievements = new List<Achievement>();
		}
		for (int i = 0; i < SteamConnector.achievements.Count; i++)
		{
			if (SteamConnector.achievements[i].id == id && SteamConnector.achievements[i].name == str)
			{
				return;
			}
		}
	}

	/// <summary>
	/// Returns false without calling Steam until stats have been received; otherwise returns the
	/// result of StoreStats.
	/// </summary>
	public static bool SetAchievements(string id)
	{
		if (SteamConnector.gotStats)
		{
			SteamUserStats.SetAchievement(id);
			return SteamUserStats.StoreStats();
		}
		return false;
	}

	/// <summary>
	/// Ignores stats for other game ids. Reads numAchievements entries from possibleAchievements,
	/// so that list must be built and hold at least that many.
	/// </summary>
	private void InitializeAchievements(UserStatsReceived_t stats)
	{
		UnityEngine.Debug.Log("made it!");
		if (SteamConnector.appId == stats.m_nGameID)
		{
			UnityEngine.Debug.Log("recieved stats from steam");
			SteamConnector.gotStats = true;
			for (int i = 0; i < SteamConnector.numAchievements; i++)
			{
				bool flag = false;
				Achievement achievement = new Achievement(SteamConnector.possibleAchievements[i].name, SteamConnector.possibleAchievements[i].id, out flag);
				achievement.found = false;
				SteamUserStats.GetAchievement(achievement.id, out achievement.found);
				UnityEngine.Debug.Log(achievement.name);
				if (flag)
				{
					SteamConnector.gotStats = true;
				}
			}
		}
	}

	/// <summary>
	/// Opening the overlay pauses the game only if it was running and marks SteamPause. Closing the
	/// overlay unpauses only when SteamPause shows the overlay caused the pause, so a pause the
	/// player chose stays in place.
	/// </summary>
	private void OnGameOverlayActivated(GameOverlayActivated_t pCallback)
	{
		if (pCallback.m_bActive != 0)
		{
			if (!PauseManager.pause)
			{
				PauseManager.pause = true;
				PauseManager.SteamPause = true;
			}
		}
		else if (PauseManager.SteamPause)
		{
			PauseManager.SteamPause = false;
			PauseManager.pause = false;
		}
	}

	private void Update()
	{
	}

	protected static Callback<GameOverlayActivated_t> m_GameOverlayActivated;

	protected static Callback<UserStatsReceived_t> m_RecievedUserStats;

	private static bool initialized;

	private static ulong appId = 0uL;

	private static int numAchievements = 1;

	private static List<Achievement> achievements;

	private static List<Achievement> possibleAchievements;

	private static bool gotStats;

	private CSteamID id;

	public static bool ConnectedToSteam;
}
