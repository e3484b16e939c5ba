/*
 * Drives the store buttons against the Billing stub, where a purchase succeeds only after
 * MarkPaid, and treats a pack as owned once PlayerPrefs holds its product id.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class PurchaseTests : SceneTest
{
	private static bool Saved(string pack)
	{
		return PlayerPrefs.HasKey(InAppPurchases.ProductId(pack));
	}

	[Fact]
	public void EachStoreButtonIsAnsweredUnpaidAndUnlocksNothing()
	{
		Start();
		foreach (string button in new[] { "BuyPack1", "BuyPack2", "BuyPack3", "BuyPack4" })
		{
			// BuyPack1 to BuyPack4 map to pack1, pack2, pack3 and adsfree, in that order.
			Press("Store " + button);
		}
		foreach (string pack in new[] { "pack1", "pack2", "pack3", "adsfree" })
		{
			Assert.Contains("Billing: purchase " + InAppPurchases.ProductId(pack), output.ToString());
			Assert.Contains("Purchase of " + InAppPurchases.ProductId(pack) + " failed", output.ToString());
			Assert.False(Saved(pack));
		}
		Assert.False(SoundManager.Instance.canPlayAllMusic);
	}

	[Fact]
	public void PaidPackTwoUnlocksMusicAndPaidAdsFreeStopsTheAds()
	{
		// An empty edit caches the shipped row, so the main-menu ad would show unless ads-free
		// stops it.
		CacheAdMediation(row => { });
		Start();
		Billing.MarkPaid(InAppPurchases.ProductId("pack2"));
		Press("Store BuyPack2");
		Press("SoundManager SwitchBGM");
		Assert.Equal("BGM_2", Get<AudioSource>("SoundManager").clip.name);

		Billing.MarkPaid(InAppPurchases.ProductId("adsfree"));
		Press("Store BuyPack4");
		output.GetStringBuilder().Clear();
		AdsManager.ShowGameStateAd(eGameStates.MAINMENU);
		Assert.DoesNotContain("shows", output.ToString());
	}

	[Fact]
	public void RestoreAppliesWhatIsOwnedAndNothingElse()
	{
		Start();
		// Restoring with nothing paid saves nothing; after paying pack1 and pack3, only those two
		// are saved.
		Press("Store RestorePacks");
		Assert.False(Saved("pack1") || Saved("pack3"));

		Billing.MarkPaid(InAppPurchases.ProductId("pack1"));
		Billing.MarkPaid(InAppPurchases.ProductId("pack3"));
		Press("Store RestorePacks");
		Assert.True(Saved("pack1") && Saved("pack3"));
		Assert.False(Saved("adsfree") || Saved("pack2"));
	}
}
