// Stand-in for Google Play Games (GooglePlayGames): one local player, signed out until Authenticate, with achievements kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		public static PlayGamesPlatform Instance = new PlayGamesPlatform();
		Dictionary<string, double> achievements = new Dictionary<string, double>();

		public bool authenticated { get; private set; }
		public ILocalUser localUser => this;

		public static void Activate() {
			Social.Active = Instance;
			Engine.Write("PlayGamesPlatform activated");
		}

		/// <summary>
		/// Here sign-in always succeeds at once with true, whereas real Play Games sign-in can fail
		/// and report false.
		/// </summary>
		public void Authenticate(Action<bool> callback) {
			authenticated = true;
			Engine.Write("Signed in");
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			achievements[achievementID] = progress;
			Engine.Write("ReportProgress " + achievementID + " " + progress);
			callback(true);
		}

		public void ShowAchievementsUI() {
			Engine.Write("ShowAchievementsUI " + string.Join(" ", achievements.Select(a => a.Key + ":" + a.Value)));
		}

		public void ShowLeaderboardUI(string leaderboardId) {
			Engine.Write("ShowLeaderboardUI " + leaderboardId);
		}
	}
}
