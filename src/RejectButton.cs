/*
 * Turns away the customer given to Init; pressed lets only the first click act until Init runs
 * again.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class RejectButton : MonoBehaviour {

private Personality person;
private bool pressed;

public void Init(Personality p){
		pressed=false;
		person=p;
	}

public void OnClick()
	{
		if(!pressed)
		{
			pressed=true;
			person.NoSale();
			Manager.Instance.UI.customerUI.UpdateSatisfaction();
			Manager.Instance.UI.HideCustomerUI();
		}
	}
}
