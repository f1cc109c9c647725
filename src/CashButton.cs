/*
 * Fills in a real-money purchase's reward and price from the billing table in Awake, and starts
 * that purchase on click.
 */
using UnityEngine;
using UnityEngine.UI;
using dalreno;
using DarkTonic.MasterAudio;

public class CashButton : MonoBehaviour {
	public Text cashMoney;	
	public Text realMoney;	
	public string purchaseID;
	void Awake()
	{
		Purchase p;
		BillingManager.Instance.purchaseDic.TryGetValue(purchaseID, out p);
		cashMoney.text = p.reward.ToString();
		realMoney.text = p.price;

	}

	public void OnClick()
	{
		MasterAudio.PlaySound("click");
		BillingManager.Instance.BuyProductID(purchaseID);
	}
}
