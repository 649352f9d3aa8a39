// Stand-in for the ad service: a video is always ready, and it always plays to its end.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Finished, Skipped, Failed }

	public class ShowOptions {
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool isReady () { return true; }

		public static void Show (string zoneId, ShowOptions options) {
			Debug.Log ("Advertisement.Show(" + zoneId + ")");
			options.resultCallback (ShowResult.Finished);
		}
	}
}
