/*
 * Shows a panel that follows an oven on screen: either the oven panel, or the bake panel with a
 * discard or take-out button chosen by the food's state. Show fades in and schedules Hide five
 * seconds later, cancelling any earlier schedule so each open gets the full five seconds. The
 * opened oven and its holder are kept so the inventory buttons can read them after the menu hides.
 */
using UnityEngine;
using System.Linq;
using dalreno;
using DarkTonic.MasterAudio;

public class BakeMenu : MonoBehaviour {

	public UITween fadeIn;
	public UITween fadeOut;

	public GameObject ovenPanel;
	public GameObject bakePanel;

	public GameObject discardButton;
	public GameObject takeOutButton;

	public Follow3D follow;

	OvenScript ovenS;
	OvenHolder ovenH;

	#region MonoBehaviour Methods

	void Awake(){
	}

	void Start(){
		Hide();
	}
	#endregion

	// Open oven panel from specific oven
	public void InitOvenMenu( OvenScript oven ){

		ovenS = oven;
		ovenH = oven.Place;

		follow.AttachTo( ovenH.transform );

		ovenPanel.SetActive( true );
		bakePanel.SetActive( false );

		Show();

		MasterAudio.PlaySound( "click" );
	}	

	// Open control panel from specific oven
	public void InitBakeMenu( OvenScript oven ){

		ovenS = oven;
		ovenH = oven.Place;

		follow.AttachTo( ovenH.transform );

		ovenPanel.SetActive( false );
		bakePanel.SetActive( true );

		// Unfinished food (percent below 1) or burnt food can only be discarded; only finished,
		// unburnt food can be taken out.
		if( oven.Edible.Percent < 1 || oven.Edible.IsBurnt ){

			discardButton.SetActive( true );
			takeOutButton.SetActive( false );
		}
		else{
			discardButton.SetActive( false );
			takeOutButton.SetActive( true );
		}

		Show();

		MasterAudio.PlaySound( "weed" );

		// Progress is floored, e.g. a percent of 0.876 shows as 87%.
		Manager.Instance.UI.ShowMessage( "\"" + ovenS.Edible.bake.bName +
			"\" Progress: " + Mathf.FloorToInt( ovenS.Edible.Percent*100 ) +"% Quantity: " + ovenS.Edible.bake.pieces +" pcs." );
	}

	public OvenScript OvenInfo{
		get{
			return ovenS;
	}
	}

	public OvenHolder PlaceInfo{
		get{
			return ovenH;
		}
	}
	
	public void Hide(){
		
		fadeIn.Stop();
		fadeOut.Play();
	}

	public void Deactivate(){

		ovenPanel.SetActive( false );
		bakePanel.SetActive( false );

		follow.Stop();
	}
	
	public void Show(){
		
		CancelInvoke( "Hide" );
		
		fadeOut.Stop();
		fadeIn.Play();
		// Hides the UI after five seconds
		
		Invoke( "Hide", 5 );
	}

}
