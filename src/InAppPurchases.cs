using Prime31;
using UnityEngine;

/// <summary>
/// The store's purchases through the billing plugin. Each product is the bundle identifier
/// followed by .pack1, .pack2, .pack3 or .adsfree; a paid one is saved under its id, and pack 2
/// unlocks all music.
/// </summary>
public class InAppPurchases : MonoBehaviour
{
	private static InAppPurchases _instance;

	public static InAppPurchases Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = GameObject.FindObjectOfType<InAppPurchases>();
			}
			return _instance;
		}
	}

	public static string ProductId(string pack)
	{
		return Application.bundleIdentifier + "." + pack;
	}

	public void PurchasePack1()
	{
		Purchase("pack1");
	}

	public void PurchasePack2()
	{
		Purchase("pack2");
	}

	public void PurchasePack3()
	{
		Purchase("pack3");
	}

	public void PurchaseAdsFree()
	{
		Purchase("adsfree");
	}

	public void RestorePurchases()
	{
		Billing.Restore(Apply);
	}

	private void Purchase(string pack)
	{
		Billing.Purchase(ProductId(pack), Apply, Failed);
	}

	private void Apply(string productId)
	{
		Debug.Log("Purchased " + productId);
		if (productId == ProductId("pack2"))
		{
			SoundManager.Instance.BuyAllBGMS();
		}
		else
		{
			PlayerPrefs.SetInt(productId, 1);
		}
	}

	private void Failed(string productId, string error)
	{
		Debug.Log("Purchase of " + productId + " failed: " + error);
	}
}
