// Stand-in for the Play Games sign-in and leaderboard plug-in, which can't be had here: Activate would make it
// the platform behind Social; here the engine stand-in's Social signs in and keeps the boards.
namespace GooglePlayGames {

	public class PlayGamesPlatform {

		public static void Activate () {
		}
	}
}
