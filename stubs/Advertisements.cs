// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): prints a line of each call; an ad is ready
// once the SDK is initialised, and a shown ad always finishes.
namespace UnityEngine.Advertisements {

	public enum ShowResult {
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions {
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		internal static bool initialized;

		public static void Initialize (string gameId) {
			Engine.Print ("Advertisement.Initialize " + gameId);
			initialized = true;
		}

		public static bool IsReady (string placementId) {
			return initialized;
		}

		public static void Show (string placementId, ShowOptions options) {
			Engine.Print ("Advertisement.Show " + placementId);
			options.resultCallback (ShowResult.Finished);
		}
	}
}
