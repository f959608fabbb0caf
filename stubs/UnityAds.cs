// Stand-in for Unity Ads (UnityEngine.Advertisements): a video is ready once initialised and ends Finished unless a test sets another result.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static ShowResult result = ShowResult.Finished;
		static string gameId;
		static bool testMode;

		public static void Initialize(string gameId, bool testMode) {
			Advertisement.gameId = gameId;
			Advertisement.testMode = testMode;
		}

		public static bool IsReady(string placementId) {
			return gameId != null;
		}

		public static void Show(string placementId, ShowOptions options) {
			Engine.Write("Show video " + placementId + " of " + gameId + (testMode ? " in test mode" : ""));
			options.resultCallback(result);
		}
	}
}
