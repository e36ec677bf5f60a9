// Stand-in for Steam's client API (Steamworks), which these machines cannot have. It holds only
// the members the game calls. Init reports a running client; SetAchievement keeps the names it was
// given, so what the game awarded can be read back from Achievements.
using System.Collections.Generic;

namespace Steamworks
{
	public struct CSteamID
	{
	}

	public static class SteamAPI
	{
		public static bool Init() { return true; }
		public static void RunCallbacks() { }
	}

	public static class SteamUser
	{
		public static CSteamID GetSteamID() { return new CSteamID(); }
	}

	public static class SteamUserStats
	{
		public static readonly HashSet<string> Achievements = new HashSet<string>();
		public static bool RequestUserStats(CSteamID user) { return true; }
		public static bool SetAchievement(string name)
		{
			Achievements.Add(name);
			return true;
		}
		public static bool StoreStats() { return true; }
	}
}
