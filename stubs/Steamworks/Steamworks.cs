// Stand-in for Steamworks.NET, a sign-in service that is not rebuilt: it answers as a client that is not connected
// to Steam, so nothing is read from or stored to a Steam account.
namespace Steamworks
{
	public static class SteamUserStats
	{
		public static bool SetAchievement(string pchName) => false;

		public static bool GetAchievement(string pchName, out bool pbAchieved)
		{
			pbAchieved = false;
			return false;
		}

		public static bool StoreStats() => false;
	}

	public class Callback<T>
	{
	}

	public struct CSteamID
	{
	}

	public struct GameOverlayActivated_t
	{
		public byte m_bActive;
	}

	public struct UserStatsReceived_t
	{
		public ulong m_nGameID;
	}
}
