/*
 * Sells weed from a stock saved per location: an NPC flagged for vending that enters the trigger
 * plays Push, and two seconds later its quantity is taken from stock and its price earned, or the
 * sale is refused when stock is short. Refill tops the stock up to capacity from the player's
 * weed.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class VendingMachine : MonoBehaviour {
	public int capacity;
	public Transform target;

	public Transform uiAnchor;

	public Text quantityText;

	void Start () {
		GameObject go = quantityText.gameObject;
		go.transform.position = uiAnchor.position;
		go.transform.rotation = uiAnchor.rotation;
		quantityText.text = Weed.ToString();
	}

	public int Weed{
		// A location with no saved stock reads 100.
		get{ return ASS.Instance.GetInt(Game.Instance.Location + "Vending_Weed", 100);}
		set{ 
			ASS.Instance.SetInt(Game.Instance.Location + "Vending_Weed", value); 
			quantityText.text = value.ToString();
		}
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == "NPC"){
			AI ai = other.gameObject.GetComponent<AI>();
			if(ai != null && ai.vending){
				ai.anim.SetTrigger("Push");
				StartCoroutine("ProcessSale", ai);
			}
		}
	}
	IEnumerator ProcessSale(AI ai){
		yield return new WaitForSeconds(2f);
		VendingMachineSale(ai.person);
	}
	public void VendingMachineSale(Personality person){
		// Customers already marked served are skipped.
		if(!person.ai.served){
			int quantity = Brain.Instance.WeedQuantity(person);
			int price = Brain.Instance.WeedPrice(person);
			if(quantity <= Weed){
				Weed -= quantity;
				Game.Instance.EarnCash(price);
				person.Sale();
				DarkTonic.MasterAudio.MasterAudio.PlaySound("sell");
			}else{
				person.NoSale();
			}
		}
	}

	void YoClick(){
		// The dialog quotes the same shortfall that Refill takes.
		Manager.Instance.UI.ShowDialog(this.gameObject, "Refill The Weed 'O' Matic?", "To refill the vending machine to its full capacity you'll need " + (capacity - Weed) + "g of weed. \nRefill it now?", "Refill", "No");
	}
	public void Refill(){
		// Example: capacity 100 and stock 30 need 70g; with at least 70g the stock becomes 100,
		// otherwise a warning message and the buzz sound play.
		int n = capacity - Weed;
		if(Game.Instance.Weed >= n){
			Game.Instance.Weed = -n;
			Weed = capacity;
			DarkTonic.MasterAudio.MasterAudio.PlaySound("weed");
		}else{
			Manager.Instance.UI.ShowMessage("Not enough weed! Grow some more!");
			DarkTonic.MasterAudio.MasterAudio.PlaySound("buzz");
		}
	}
}
