// Stand-in for the SDKs of the ad networks (AdMob, Chartboost, RevMob, AppLovin, Kidoz): no ad is
// fetched; each ad asked for is printed, and none fills for an empty id.
using System;

public static class AdNetworkSdk
{
	public static bool Show(string network, string adType, string id)
	{
		if (string.IsNullOrEmpty(id))
		{
			Console.WriteLine(network + " " + adType + ": no fill");
			return false;
		}
		Console.WriteLine(network + " shows " + adType + " " + id);
		return true;
	}
}
