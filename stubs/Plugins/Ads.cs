// Stand-in for the i-mobile ad SDK's Unity plug-in: ads are registered and started, and each ad
// shown prints one line. No ad network is reached.
using System;

public static class IMobileSdkAdsUnityPlugin
{
	public enum AdType { AdType_Inline, AdType_FullScreen }
	public enum AdAlignPosition { AdAlignPosition_Left, AdAlignPosition_Center, AdAlignPosition_Right }
	public enum AdValignPosition { AdValignPosition_Top, AdValignPosition_Middle, AdValignPosition_Bottom }

	public static void registerInline(string partnerId, string mediaId, string spotId) { }
	public static void registerFullScreen(string partnerId, string mediaId, string spotId) { }
	public static void start(string spotId) { }

	public static void show(string spotId) { Console.WriteLine("[ad] interstitial " + spotId); }

	public static void show(string spotId, AdType type, AdAlignPosition align, AdValignPosition valign)
	{
		Console.WriteLine(string.Format("[ad] banner {0} ({1}, {2})", spotId, align, valign));
	}
}
