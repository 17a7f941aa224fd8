// Stand-in for the AdLantis SDK's interstitial: prints what was asked and counts it; no ad is shown.
using System;

namespace AdLantis.AdSdk
{
	public class AdlantisInterstitialNative
	{
		public static readonly AdlantisInterstitialNative Instance = new AdlantisInterstitialNative();
		public static string PublisherId;
		public static int Shown;

		public static void initWithPublisherId(string publisherId, string tag)
		{
			PublisherId = publisherId;
			Console.WriteLine("AdLantis init " + publisherId);
		}

		public void Show()
		{
			Shown++;
			Console.WriteLine("AdLantis interstitial");
		}
	}
}
