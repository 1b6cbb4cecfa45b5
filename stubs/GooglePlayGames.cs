// Stand-in for Google Play Games (a sign-in and achievements service, not here): the Social stand-in
// keeps what is reported, and the two UIs print it.
using UnityEngine;

namespace GooglePlayGames.BasicApi {
}

namespace GooglePlayGames {

	public class PlayGamesPlatform {
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance = new PlayGamesPlatform();

		public static void Activate() {
			Debug.Log("Play Games: activated");
		}

		public void ShowAchievementsUI() {
			foreach (var achievement in Social.achievements) {
				Debug.Log("achievement " + achievement.Key + ": " + achievement.Value + "%");
			}
		}

		public void ShowLeaderboardUI() {
			foreach (var board in Social.scores) {
				Debug.Log("leaderboard " + board.Key + ": " + string.Join(", ", board.Value));
			}
		}
	}
}
