// Stand-in of the AdMob ad plugin, not the ad service: it shows no ad and only records, in the
// engine's log, what the game asked for.
using UnityEngine;

public enum AdMobBanner { BANNER, SMART_BANNER }

public enum AdMobLocation { TOP_LEFT }

public static class AdMob
{
	public static void createBanner (string adUnitId, string adUnitIdTablet, AdMobBanner type, AdMobLocation location)
	{
		Application.log.Add ("ad banner " + type + " " + location + " " + adUnitId);
	}

	public static void requestInterstital (string adUnitId, string adUnitIdTablet)
	{
		Application.log.Add ("ad interstitial " + adUnitId);
	}
}
