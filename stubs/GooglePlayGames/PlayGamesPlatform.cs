// Stand-in for the Play Games plugin, compiled with the game as the plugin's sources are in a Unity
// project. Sign-in and leaderboards are served by the engine stand-in's Social.
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled;

		public static void Activate() { }
	}
}

namespace GooglePlayGames.BasicApi { }

namespace GooglePlayGames.BasicApi.SavedGame { }
