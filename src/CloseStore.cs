/*
 * Lets the player close the shop for a per-minute fee of XPLevel times basePrice, shown by
 * rotating this object to 0 degrees when closed and 180 when open. YoClick passes this object to a
 * confirmation dialog, whose button can then message Close or Open here. While the shop is closed,
 * the ClosedCost coroutine charges each later minute until cash runs out, which reopens the shop.
 */
using UnityEngine;
using System.Collections;
using dalreno;
using DarkTonic.MasterAudio;

public class CloseStore : MonoBehaviour {

	public int basePrice;

	void Start () 
	{
		if(Brain.Instance.closed)
		{
			LeanTween.rotateZ(this.gameObject, 0, 0.5f);
		}else{
			LeanTween.rotateZ(this.gameObject, 180, 0.5f);
		}
	}

	public void YoClick()
	{
		if(Brain.Instance.closed)
		{
			Manager.Instance.UI.ShowDialog(this.gameObject, "Get Back To Work?", "Ready to stop slacking around and make some real money?", "Open", "No");
		}else{
			// Example: at XPLevel 3 with basePrice 10, the dialog quotes $30 a minute.
			Manager.Instance.UI.ShowDialog(this.gameObject, "Take A Smoke Break?","You can close your shop, chill out and grow your weed in peace... And it'll only cost you $"+ Game.Instance.XPLevel * basePrice +" a minute!", "Close", "No");
		}
	}


	/// <summary>
	/// The first minute is paid here; ClosedCost pays each later minute after its wait.
	/// </summary>
	void Close()
	{
		int price = Game.Instance.XPLevel * basePrice;

		// If payment fails, nothing changes and no message is shown.
		if(Game.Instance.SpendCash(price))
		{
			Brain.Instance.closed = true;
			StartCoroutine("ClosedCost");
			Manager.Instance.UI.eventUI.EnableClosed(true);
			LeanTween.rotateZ(this.gameObject, 0, 0.5f);
			Manager.Instance.UI.ShowMessage("Weed Shop Closed!");
		}
	}

	void Open()
	{
		Brain.Instance.closed = false;
		StopCoroutine("ClosedCost");
		Manager.Instance.UI.eventUI.EnableClosed(false);
		LeanTween.rotateZ(this.gameObject, 180, 0.5f);
		Manager.Instance.UI.ShowMessage("Weed Shop Open!");
		Manager.Instance.Spawn.SpawnNPC();
	}

	IEnumerator ClosedCost()
	{
		// The price is fixed when the coroutine starts, so a level change while closed does not
		// change the fee.
		int price = Game.Instance.XPLevel * basePrice;

		while(Brain.Instance.closed)
		{
			yield return new WaitForSeconds(60);

			// Open sets closed to false, so the loop ends after this pass.
			if(!Game.Instance.SpendCash(price))
			{
				Manager.Instance.UI.ShowMessage("Not enough cash reserves to chill!");
				Open();



			}
		}
	}


}
