// Stand-in for the Heyzap ads SDK. There is no ad network here: no incentivized ad is ever available,
// and Show() tells the display listener "failed" with the ad's tag.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static string PublisherId { get; private set; }
		public static void Start(string publisherId, int options)
		{
			PublisherId = publisherId;
			Debug.Log("Heyzap started: " + publisherId + " options " + options);
		}
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);
		const string DefaultTag = "default";
		static AdDisplayListener listener;

		public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }
		public static void Fetch() { Debug.Log("Heyzap: fetching incentivized ad (no ad network)"); }
		public static bool IsAvailable() { return false; }
		public static void Show()
		{
			if (listener != null) listener("failed", DefaultTag);
		}
	}
}
