/*
 * Checks ad mediation start-up against a local Parse stub fed from parse-data.json. A first Start
 * fetches the AdMediation row, caches it with its "adslTime" stamp, and attaches network
 * components to "Ads". Later tests seed the cache through CacheAdMediation or send WWW_HOST to
 * hosts that fail, then read the components, the AdsManager lists and the console.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
	/// <summary>
	/// The port is picked and WWW_HOST set before the server is built, so the next fetch reaches
	/// it.
	/// </summary>
	private static ParseServer Serve()
	{
		int port = FreePort();
		Environment.SetEnvironmentVariable("WWW_HOST", "http://127.0.0.1:" + port);
		return new ParseServer(port, Path.Combine(AppContext.BaseDirectory, "parse-data.json"));
	}

	private static T[] Ads<T>()
	{
		return Engine.Find("Ads").GetComponents<T>();
	}

	[Fact]
	public void AFirstRunFetchesCachesAndAttachesTheRow()
	{
		// The server lives only through Start; every assertion after it reads what Start saved or
		// printed.
		using (Serve())
		{
			Start();
		}
		Assert.Contains("\"buildId\":\"" + Application.bundleIdentifier + "\"", PlayerPrefs.GetString("AdServerResponse"));
		AdmobMethods[] admob = Ads<AdmobMethods>();
		// Components come back in attach order, so the three Admob slots are checked by position,
		// with priorities 0, 2 and 0.
		Assert.Equal(new[] { eAdsType.BANNER, eAdsType.INTERSTITIAL, eAdsType.VIDEO }, admob.Select(a => a.configuration.adType));
		Assert.Equal(new[] { 0, 2, 0 }, admob.Select(a => a.configuration.adPriority));
		Assert.EndsWith("/1111111111", admob[0].androidID);
		Assert.Equal(1, Ads<RevMobMethods>().Single().configuration.adPriority);
		Assert.Equal(2, Ads<ApplovinMethods>().Single().configuration.adPriority);
		ChartboostMethods crossPromo = Ads<ChartboostMethods>()[1];
		Assert.Equal(eAdsNetworkType.CROSSPROMO, crossPromo.configuration.adNetworkType);
		Assert.Equal(eAdsType.INTERSTITIAL, crossPromo.configuration.adType);
		Assert.Empty(Ads<KidozMethods>());
		AdsManager manager = Get<AdsManager>("Ads");
		Assert.True(manager.enabled);
		Assert.Equal(3, manager.androidBannerAds.Count);
		Assert.Contains("Admob shows BANNER ca-app-pub-0000000000000000/1111111111", output.ToString());
		Assert.Contains("Chartboost shows INTERSTITIAL", output.ToString());
		// Admob at priority 0 fills the banner, so RevMob at priority 1 never shows.
		Assert.DoesNotContain("RevMob shows", output.ToString());
	}

	[Fact]
	public void TheCacheServesTheSameDayAndAgainWhenTheNextDaysFetchFails()
	{
		using (Serve())
		{
			Start();
		}
		// No server runs now, so this same-day run must be served from the cache without any WWW
		// request.
		Engine.Reset();
		output.GetStringBuilder().Clear();
		Start();
		Assert.DoesNotContain("WWW", output.ToString());
		Assert.Contains("Admob shows BANNER", output.ToString());

		Engine.Reset();
		output.GetStringBuilder().Clear();
		// Back-dating the stamp a day forces a fetch that fails; the cached row is still used and
		// the stamp is rewritten to now.
		PlayerPrefs.SetString("adslTime", DateTime.Now.AddDays(-1).ToBinary().ToString());
		Start();
		Assert.Contains("WWW Error!", output.ToString());
		Assert.Contains("Admob shows BANNER", output.ToString());
		Assert.True(DateTime.Now - DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("adslTime"))) < TimeSpan.FromMinutes(1));
	}

	[Fact]
	public void KidozKeepsTheSceneNetworksOnlyWhenTheRowSaysSo()
	{
		CacheAdMediation(row => row["isKidoz"] = "true");
		Start();
		Assert.Equal(2, Ads<KidozMethods>().Length);
		Assert.Empty(Ads<AdmobMethods>());
		Assert.IsType<KidozMethods>(Get<AdsManager>("Ads").androidBannerAds.Single());
		Assert.IsType<KidozMethods>(Get<AdsManager>("Ads").androidInterstitialAds.Single());
		Assert.Contains("Kidoz shows BANNER", output.ToString());
	}

	[Fact]
	public void WithTheServerDownOrRefusingNothingIsAttachedAndTheGameGoesOn()
	{
		using (Serve())
		{
			string refused = Environment.GetEnvironmentVariable("WWW_HOST") + "/refused";
			// One host has nothing listening on its port; the other is the live server answering
			// an unknown path with 404.
			foreach (string host in new[] { "http://127.0.0.1:" + FreePort(), refused })
			{
				Engine.Reset();
				Environment.SetEnvironmentVariable("WWW_HOST", host);
				Start();
				// Only the scene's own Kidoz components remain, AdsManager stays disabled and
				// nothing is cached, yet the menu still opens the game.
				Assert.Equal(Ads<KidozMethods>(), Ads<AdNetworkMethods>());
				Assert.False(Get<AdsManager>("Ads").enabled);
				Assert.False(PlayerPrefs.HasKey("AdServerResponse"));
				Press("MainMenu PushGamePlay");
				Assert.True(Engine.Find("GamePlay").activeSelf);
			}
		}
		Assert.Contains("WWW Error!: 404", output.ToString());
		Assert.DoesNotContain("shows", output.ToString());
	}

	[Fact]
	public void ANetworkWithNoIdFillsNothingAndTheNextShows()
	{
		// An empty Admob banner key makes Admob report no fill, and the banner falls to RevMob.
		CacheAdMediation(row => row["adMobBannerKey"] = "");
		Start();
		Assert.Contains("Admob BANNER: no fill", output.ToString());
		Assert.Contains("RevMob shows BANNER", output.ToString());
	}
}
