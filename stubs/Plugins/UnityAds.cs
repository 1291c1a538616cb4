// Stand-in for the Unity Ads plugin (UnityEngine.Advertisements): always ready; showing a video
// records it as "ad" and reports at once that it was watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool IsReady() => true;

		public static bool IsReady(string placementId) => true;

		public static void Show(string placementId, ShowOptions options)
		{
			EngineHost.Record("ad", "Unity Ads video " + (placementId ?? "(default placement)") + " watched to the end");
			options?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
