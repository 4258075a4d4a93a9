// Stand-in for the ad services behind TeldetixAli and DorbeVan: no ad is fetched or shown, each
// request prints one line, so a run shows when an ad would appear.
using System;

public static class TeldetixAli
{
	public enum TeldetixAdPostion { bottomCenter, topCenter }

	public static void ShowAddBanner (TeldetixAdPostion position)
	{
		Console.WriteLine ("ad: banner " + position);
	}
}

public static class DorbeVan
{
	public enum TeldetixAdPostion { TopBanner }

	public static void ShowAddBanner (TeldetixAdPostion position)
	{
		Console.WriteLine ("ad: banner " + position);
	}

	public static void ShowInterstitial ()
	{
		Console.WriteLine ("ad: interstitial");
	}

	public static void ShowUnityAd ()
	{
		Console.WriteLine ("ad: unity ad");
	}
}
