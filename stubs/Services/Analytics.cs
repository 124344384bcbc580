// Stand-in for Unity Analytics (UnityEngine.Analytics and its Experimental AnalyticsEvent): a
// service, not rebuilt. It logs the events that it is told.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		/// <summary>
		/// This only logs here, while Unity sends the event to its Analytics service.
		/// </summary>
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Debug.Log("Analytics: " + customEventName + " " + string.Join(", ", (eventData ?? new Dictionary<string, object>()).Select(kv => kv.Key + "=" + kv.Value)));
		}
	}
}

namespace UnityEngine.Analytics.Experimental
{
	public enum AdvertisingNetwork { Unity, UnityAds }

	public static class AnalyticsEvent
	{
		/// <summary>
		/// Every eventData argument below is ignored in this stub, while Unity's AnalyticsEvent
		/// sends it with the event.
		/// </summary>
		static void Log(string name, params object[] values)
		{
			Analytics.CustomEvent(name + "(" + string.Join(", ", values) + ")", null);
		}

		public static void FirstInteraction() { Log("first_interaction"); }
		public static void TutorialStart(string tutorialId, IDictionary<string, object> eventData) { Log("tutorial_start", tutorialId); }
		public static void TutorialSkip(string tutorialId, IDictionary<string, object> eventData) { Log("tutorial_skip", tutorialId); }
		public static void TutorialComplete(string tutorialId, IDictionary<string, object> eventData) { Log("tutorial_complete", tutorialId); }
		public static void AdOffer(bool rewarded, AdvertisingNetwork network, string placementId, IDictionary<string, object> eventData) { Log("ad_offer", rewarded, network, placementId); }
		public static void AdStart(bool rewarded, AdvertisingNetwork network, string placementId, IDictionary<string, object> eventData) { Log("ad_start", rewarded, network, placementId); }
		public static void LevelUp(string name, IDictionary<string, object> eventData) { Log("level_up", name); }
		public static void LevelComplete(int index, string name, IDictionary<string, object> eventData) { Log("level_complete", index, name); }
	}
}
