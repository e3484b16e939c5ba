/// <summary>
/// The game states that ads are shown at.
/// </summary>
public enum eGameStates
{
	MAINMENU
}

public enum eAdsType
{
	BANNER,
	INTERSTITIAL,
	VIDEO
}

public enum eAdsNetworkType
{
	MONETIZATION,
	CROSSPROMO
}

/// <summary>
/// Where an ad network's ad is shown, and before which others: a lower adPriority goes first.
/// </summary>
[System.Serializable]
public class AdNetworkInfo
{
	public eGameStates showThisAdAt;
	public eAdsNetworkType adNetworkType;
	public int adPriority;
	public eAdsType adType;
}
