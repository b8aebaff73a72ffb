// Plain stand-in for the game's ad service: it shows no ad, each request only writes one line naming it.
using System;

public static class AdsManager {
	public static void ShowBanner() { Console.WriteLine("ad: ShowBanner"); }
	public static void ShowInterstitial() { Console.WriteLine("ad: ShowInterstitial"); }
	public static void ShowAdmobInterstitial() { Console.WriteLine("ad: ShowAdmobInterstitial"); }
	public static void ShowUnityInterstitial() { Console.WriteLine("ad: ShowUnityInterstitial"); }
}
