// Stand-in for Unity's Social API and its platform (a sign-in and achievements service, not here): it
// signs the user in, keeps each achievement's progress and each board's scores, and answers success.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {

	public interface ILocalUser {
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine {

	public static class Social {
		public static ILocalUser localUser = new LocalUser();
		// HOST, as the scores: what was reported
		public static Dictionary<string, double> achievements = new Dictionary<string, double>();
		public static Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			achievements[achievementID] = progress;
			callback(true);
		}

		public static void ReportScore(long score, string board, Action<bool> callback) {
			if (!scores.ContainsKey(board)) {
				scores[board] = new List<long>();
			}
			scores[board].Add(score);
			callback(true);
		}

		class LocalUser : ILocalUser {
			public void Authenticate(Action<bool> callback) {
				callback(true);
			}
		}
	}
}
