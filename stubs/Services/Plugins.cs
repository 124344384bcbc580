// Stand-ins for the Android plug-ins (SA.Common.Pattern.Singleton with AndroidGoogleAnalytics, and
// AndroidNativeUtility) and for Unity's ABTestingWrapper over remote settings. The plug-ins log
// what they are told; with no remote value set, ABTestingWrapper gives the caller's default.
using UnityEngine;

namespace SA.Common.Pattern
{
	public static class Singleton<T> where T : new()
	{
		static T instance;
		public static T Instance { get { return instance == null ? instance = new T() : instance; } }
	}
}

public class AndroidGoogleAnalytics
{
	public void StartTracking() { Debug.Log("Google Analytics: tracking started"); }
}

public static class AndroidNativeUtility
{
	public static void OpenAppRatingPage(string url) { Debug.Log("Android: open rating page " + url); }
}

public static class ABTestingWrapper
{
	public static int GetInt(string key, int defaultValue) { return defaultValue; }
	public static float GetFloat(string key, float defaultValue) { return defaultValue; }
}
