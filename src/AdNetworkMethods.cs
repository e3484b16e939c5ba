using UnityEngine;

/// <summary>
/// An ad network on the ads object, as AdsManager lists it. A network whose app is set up in its
/// SDK, not by the server, shows at its default location.
/// </summary>
public class AdNetworkMethods : MonoBehaviour
{
	public AdNetworkInfo configuration;

	protected virtual string adId
	{
		get { return "Default"; }
	}

	/// <summary>
	/// Shows this ad through the network's SDK; false when the network has none to fill it.
	/// </summary>
	public bool ShowAd()
	{
		return AdNetworkSdk.Show(GetType().Name.Replace("Methods", ""), configuration.adType.ToString(), adId);
	}
}
