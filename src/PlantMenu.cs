using UnityEngine;
using dalreno;
using DarkTonic.MasterAudio;

public class PlantMenu : MonoBehaviour {

	public UITween fadeIn;
	public UITween fadeOut;

	// Empty pot: plant and remove pot.
	public GameObject potPanel;
	// Growing plant: water, supplies and harvest.
	public GameObject weedPanel;

	public Follow3D follow;

	PotScript potS;
	PlaceHolder placeH;

	#region MonoBehaviour Methods

	void Start(){
		Hide();
	}
	#endregion

	// Open pot panel from an empty pot
	public void InitPotMenu( PotScript pot ){

		potS = pot;
		// The menu follows the pot's holder, not the pot itself.
		placeH = pot.Place;

		follow.AttachTo( placeH.transform );

		potPanel.SetActive( true );
		weedPanel.SetActive( false );

		Show();

		MasterAudio.PlaySound( "click" );
	}

	// Open plant panel from a pot with a plant
	public void InitWeedMenu( PotScript pot ){

		potS = pot;
		placeH = pot.Place;

		follow.AttachTo( placeH.transform );

		potPanel.SetActive( false );
		weedPanel.SetActive( true );

		Show();

		MasterAudio.PlaySound( "weed" );

		Manager.Instance.UI.ShowMessage( "\"" + potS.Weed.s.wName +
			"\" Progress: " + Mathf.FloorToInt( potS.Weed.Percent*100 ) + "% Water: " + Mathf.FloorToInt( potS.Weed.Water*100 ) + "%" );
	}

	// Plant button: the seed list for this pot.
	public void Plant(){

		MasterAudio.PlaySound( "click" );

		Manager.Instance.UI.inventoryUI.InitSeedInventory( potS );
		Hide();
	}

	public PotScript PotInfo{
		get{
			return potS;
		}
	}

	public PlaceHolder PlaceInfo{
		get{
			return placeH;
		}
	}

	public void Hide(){

		fadeIn.Stop();
		fadeOut.Play();
	}

	public void Deactivate(){

		potPanel.SetActive( false );
		weedPanel.SetActive( false );

		follow.Stop();
	}

	public void Show(){

		// Cancelling first restarts the 5-second auto-hide on each Show.
		CancelInvoke( "Hide" );

		fadeOut.Stop();
		fadeIn.Play();

		Invoke( "Hide", 5 );
	}
}
