// Stand-ins for the two ad SDKs (the interstitial one and the display one): they show no ad and
// say on standard output what was asked.
using System;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 1;

	public static void start(string publisherId, int flags) { Console.WriteLine("ad: HeyzapAds.start " + publisherId); }
}

public static class HZInterstitialAd
{
	public static void show(string tag) { Console.WriteLine("ad: HZInterstitialAd.show"); }
}

public static class AdController
{
	public const string TYPE_DISPLAY = "display";

	public static void initAdWithSectionId(string sectionId, string type) { Console.WriteLine("ad: AdController.initAdWithSectionId " + sectionId + " " + type); }
	public static void loadAdToCache() { Console.WriteLine("ad: AdController.loadAdToCache"); }
	public static void loadAd() { Console.WriteLine("ad: AdController.loadAd"); }
}
