// Stand-in for Unity Ads (UnityEngine.Advertisements): a service, not rebuilt. It logs what it is
// told, and every ad it shows is reported watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode)
		{
			Debug.Log("Ads: initialize " + gameId + (testMode ? " (test mode)" : string.Empty));
			isInitialized = true;
		}

		public static bool IsReady() { return isInitialized; }

		public static void Show() { Show(null, null); }

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Ads: shown " + (placementId ?? "default") + ", watched to the end");
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}
