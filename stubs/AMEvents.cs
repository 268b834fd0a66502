// Stand-in for the ad plug-in (namespace AMEvents): a banner, interstitials and a cross-promotion
// ad. Nothing is shown; what was asked for is kept so it can be read.
using System;
using UnityEngine;

namespace AMEvents
{
	public static class Ad
	{
		public static event Action CrossClicked;
		public static bool crossEnabled;

		public static void EnableCross(bool enable) { crossEnabled = enable; }

		internal static void Reset()
		{
			CrossClicked = null;
			crossEnabled = false;
			Banner.disabled = false;
			Interstitial.shown = 0;
		}

		public static class Banner
		{
			public static bool disabled;

			public static void DisableAd() { disabled = true; }
		}

		public static class Interstitial
		{
			public static int shown;
			public static event Action VideoFinished;

			/// <summary>The ad closes on the next frame, which raises VideoFinished.</summary>
			public static void Show()
			{
				shown++;
				Engine.tasks.Add(() =>
				{
					if (VideoFinished != null)
						VideoFinished();
					return false;
				});
			}
		}
	}
}
