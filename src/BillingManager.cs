using UnityEngine;
using UnityEngine.Purchasing;
using System.Collections.Generic;
using dalreno;

/// <summary>
/// In-app cash: the products a scene lists, by productID, with the store's price strings. A paid
/// purchase adds its reward to the cash; kept across scenes.
/// </summary>
public class BillingManager : Singleton<BillingManager>
{
	public List<Purchase> purchases = new List<Purchase>();
	public Dictionary<string, Purchase> purchaseDic = new Dictionary<string, Purchase>();

	void Awake()
	{
		DontDestroyOnLoad(this);
		foreach (Purchase p in purchases)
		{
			p.price = UnityPurchasing.AddProduct(p.productID, p.type).metadata.localizedPriceString;
			purchaseDic[p.productID] = p;
		}
	}

	public void BuyProductID(string id)
	{
		UnityPurchasing.InitiatePurchase(id, OnPurchased, OnPurchaseFailed);
	}

	void OnPurchased(Product product)
	{
		// Cash's setter adds the value given.
		Game.Instance.Cash = purchaseDic[product.definition.id].reward;
		DarkTonic.MasterAudio.MasterAudio.PlaySound("buy");
	}

	void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
	{
		Manager.Instance.UI.ShowMessage("Purchase failed: " + reason);
	}
}
