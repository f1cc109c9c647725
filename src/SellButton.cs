/*
 * Sell button in the customer UI. Each Init resets pressed and checks stock: enough weed, or the
 * given product, allows a normal sale. Otherwise owned samples and more than 5 cash switch to
 * sample mode, and failing both disables the button; Init2 disables it outright.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class SellButton : MonoBehaviour {

	public Button button;
	private bool pressed;
	private Personality person;
	private int quantity;
	private int price;
	private bool sample;

	public void Init(Personality p){

		pressed=false;
		sample=false;
		person=p;
		// Quantity and price for this customer come from Brain; only quantity is compared with
		// stock here.
		quantity=Brain.Instance.WeedQuantity (person);
		price=Brain.Instance.WeedPrice (person);

		if( quantity <= Game.Instance.Weed ){
			button.interactable=true;
		}else if(Inventory.Instance.merchI.HasSamples==true && (Game.Instance.Cash>5)){
			button.interactable=true;
			sample=true;
		}else{
			button.interactable=false;
		}

	}

	public void Init(Personality p, int[] product){
		
		pressed=false;
		sample=false;
		person=p;
		
		if(Game.Instance.HasEnoughProduct(product)){
			button.interactable=true;
		}else if(Inventory.Instance.merchI.HasSamples==true && (Game.Instance.Cash>5)){
			button.interactable=true;
			sample=true;
		}else{
			button.interactable=false;
		}
		
	}

	public void Init2(Personality p){
		pressed=false;
		person=p;
		button.interactable=false;
	}

	public void OnClick(){
		if(!pressed)
		{
			pressed=true;
			// A null person means there is no sale to make, so the click only hides the customer
			// UI.
			if(person!=null)
			{
				if(!sample)
				{
					Manager.Instance.UI.customerUI.SellItems();
				}else
				{
					// Sample mode costs 10 cash, gives the customer one sample and then closes the
					// customer UI.
					Game.Instance.SpendCash(10);
					person.Sample(1);
					Manager.Instance.UI.customerUI.UpdateSatisfaction();
					Manager.Instance.UI.HideCustomerUI();
					MasterAudio.PlaySound("buy");
				}
			}else
			{
				Manager.Instance.UI.HideCustomerUI();
			}
		}
	}
}
