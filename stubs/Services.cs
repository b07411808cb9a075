// Stand-ins for the outside services that the scripts call, none of which can run here:
// BillingStore for the app store's billing (every purchase answers unpaid; only a test's own call to
// SetPaidForTest makes it answer paid), RewardedVideo for the video-ad service (shows nothing and
// reports the video watched to the end) and AnalyticsService (LogEvent writes the event's name to
// the log).
using System;

namespace UnityEngine.Purchasing
{
	public static class BillingStore
	{
		static bool isPaid;

		public static void SetPaidForTest(bool paid) { isPaid = paid; }

		public static bool Purchase(string productId)
		{
			Debug.Log("BillingStore " + productId + (isPaid ? ": paid" : ": unpaid"));
			return isPaid;
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class RewardedVideo
	{
		/// <summary>Calls back with true: the video was watched to the end.</summary>
		public static void Show(Action<bool> onClosed) { onClosed(true); }
	}
}

namespace UnityEngine.Analytics
{
	public class AnalyticsService
	{
		public void LogEvent(string eventName) { Debug.Log("Analytics event " + eventName); }
	}
}
