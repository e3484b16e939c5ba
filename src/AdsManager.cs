using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The ad networks that AdsPlacementConfiguration registers. It starts disabled and is enabled once
/// they are registered; ads asked for before then are shown in its first Update.
/// </summary>
public class AdsManager : MonoBehaviour
{
	public List<AdNetworkMethods> androidBannerAds = new List<AdNetworkMethods>();
	public List<AdNetworkMethods> androidInterstitialAds = new List<AdNetworkMethods>();
	public List<AdNetworkMethods> iOSBannerAds = new List<AdNetworkMethods>();

	private List<eGameStates> pendingStates = new List<eGameStates>();

	void Update()
	{
		foreach (eGameStates state in pendingStates)
		{
			ShowAds(state);
		}
		pendingStates.Clear();
	}

	/// <summary>
	/// Shows the state's banner and its interstitial, each from the first network by adPriority
	/// that fills; none once ads free is bought.
	/// </summary>
	public static void ShowGameStateAd(eGameStates state)
	{
		AdsManager manager = GameObject.FindObjectOfType<AdsManager>();
		if (manager == null || PlayerPrefs.HasKey(InAppPurchases.ProductId("adsfree")))
		{
			return;
		}
		if (manager.enabled)
		{
			manager.ShowAds(state);
		}
		else
		{
			manager.pendingStates.Add(state);
		}
	}

	private void ShowAds(eGameStates state)
	{
		ShowFirstThatFills(androidBannerAds, state);
		ShowFirstThatFills(androidInterstitialAds, state);
	}

	private static void ShowFirstThatFills(List<AdNetworkMethods> ads, eGameStates state)
	{
		foreach (AdNetworkMethods ad in ads.Where(a => a.configuration.showThisAdAt == state).OrderBy(a => a.configuration.adPriority))
		{
			if (ad.ShowAd())
			{
				return;
			}
		}
	}
}
