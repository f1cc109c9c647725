using UnityEngine;
using UnityEngine.UI;
using dalreno;
using DarkTonic.MasterAudio;

/// <summary>
/// Customer panel of the first store: one product order (weed, hash or dabs) sold with the sell
/// button. CustomerUI2 overrides it for the edible orders of the second store.
/// </summary>
public class CustomerUI : MonoBehaviour {

	public NPCCam cam;
	public GameObject target;
	public Personality person;

	public Text customersName;
	public Text customersAge;
	public Text customersSex;
	public Text customersCondition;
	public Text customersSatisfaction;
	public Text customersLoyalty;
	public Text dialogue;
	public Text amount;

	public SellButton sellButton;
	public RejectButton rejectButton;
	public WaitButton waitButton;

	public UITween fadeIn;
	public UITween fadeOut;

	public void Show(Personality p)
	{
		// A pending DisableUI from the last Hide would close the panel just opened.
		CancelInvoke("DisableUI");
		person = p;
		target = p.gameObject;
		Init();
		fadeOut.Stop();
		fadeIn.Play();
	}

	public void Hide()
	{
		fadeIn.Stop();
		fadeOut.Play();
		Invoke("DisableUI", fadeOut.duration);
	}

	// edibleQuantity holds the order here: [0] 0 weed, 1 hash or 2 dabs and [1] the amount.
	public virtual void Init()
	{
		int[] product = person.ai.edibleQuantity;

		cam.AttachTo(target);

		customersName.text = person.customersName;
		customersAge.text = person.customersAge.ToString();
		customersSex.text = person.customersSex;
		customersCondition.text = person.customersCondition;
		customersSatisfaction.text = person.Satisfaction + "%";
		customersLoyalty.text = person.LoyaltyWord;
		dialogue.text = person.Dialogue(product);
		amount.text = "$" + Brain.Instance.WeedPrice(person, product);
		sellButton.Init(person, product);
		rejectButton.Init(person);
		waitButton.Init(person);
	}

	public virtual void ProcessClick(SellItem item)
	{
	}

	public virtual void SellItems()
	{
		int[] product = person.ai.edibleQuantity;
		// Stock may have gone to someone else since the panel opened; then the panel just closes.
		if(person.ai.served || !Game.Instance.HasEnoughProduct(product)){
			Manager.Instance.UI.HideCustomerUI();
			return;
		}
		int price = Brain.Instance.WeedPrice(person, product);
		Brain.Instance.PurchaseProduct(person, product);
		if(product[0] == 1){
			MachineManager.Instance.HashSold = product[1];
		}else if(product[0] == 2){
			MachineManager.Instance.DabsSold = product[1];
		}
		// A stealing customer still takes the goods but pays nothing.
		if(person.Steal){
			person.Stolen();
		}else{
			Game.Instance.EarnCash(price);
			person.Sale();
			MasterAudio.PlaySound("sell");
		}

		UpdateSatisfaction();

		Manager.Instance.UI.HideCustomerUI();

		Manager.Instance.MC.SetProgress(Mission.Type.Serve, 1, string.Empty);
		Manager.Instance.MC.SetProgress(Mission.Type.Satisfaction, 1, string.Empty);
		Manager.Instance.MC.SetProgress(Mission.Type.Special, 1, person.customersName.Replace(" ",string.Empty));
	}

	public void UpdateSatisfaction()
	{
		customersSatisfaction.text = person.Satisfaction + "%";
	}

	public virtual void DisableUI()
	{
		// The camera goes back home, so a customer destroyed on the way out does not take it along.
		cam.GetComponent<Camera>().enabled = false;
		cam.transform.parent = cam.go;
		gameObject.SetActive(false);
	}
}
