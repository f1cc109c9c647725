/*
 * Fills one inventory entry with a bake's name, count and image, and on the first click routes the
 * bake by which Init was used: to an oven holder, which also removes it from the inventory; to an
 * oven, as a boost or a cleaning; or, with neither, into the bake game as a recipe.
 */
using UnityEngine;
using UnityEngine.UI;
using dalreno;
using DarkTonic.MasterAudio;

public class BakeItem : MonoBehaviour {

	public Text title;
	public Text quantity;
	public Image button;

	Bake bake;
	OvenHolder place;
	OvenScript oven;

	bool clicked;

	public void Init( Bake b ){

		bake = b;

		title.text = bake.bName;
		ResizeText( bake.bName );
		quantity.text = bake.Quantity.ToString();

		button.sprite = bake.bImg;
	}

	// Additional init from specific oven.
	public void Init( Bake b, OvenHolder oh ){

		bake = b;
		place = oh;

		title.text = bake.bName;
		ResizeText( bake.bName );
		quantity.text = bake.Quantity.ToString();

		button.sprite = bake.bImg;
	}

	// Additional init from specific oven object.
	public void Init( Bake b, OvenScript os ){
		bake = b;
		oven = os;

		title.text = bake.bName;
		ResizeText( bake.bName );
		quantity.text = bake.Quantity.ToString();

		button.sprite = bake.bImg;
	}

	#region Customizable Methods

	public void OnClick(){
		// Only the first click acts; nothing in this class clears clicked, so the entry is spent
		// after one use.
		if( !clicked ){
			clicked = true;
	
			MasterAudio.PlaySound( "click" );
	
			Manager.Instance.UI.inventoryUI.Hide();

			// If this is being called from oven holder. add item to the oven
			if( place != null ){
				place.AddOven( bake );

				Inventory.Instance.bakeI.RemoveBake( bake );

			}
			else if( oven != null ){

				// Bake types other than Boost and Maintanance do nothing here.
				switch( bake.bType ){
					
				case Bake.Type.Boost:

					oven.Edible.AddAddon( bake );
					break;

				case Bake.Type.Maintanance:

					oven.CleanOven( bake );
					break;
				}
			}
			else{
				BakeGame.Instance.AddRecipe( bake );
			}
		}
	}
	#endregion
	/// <summary>
	/// Drops the title font to 23 when any single word is over 8 characters, e.g. "Chocolate Cake"
	/// has a 9-letter word; titles with only short words keep their font.
	/// </summary>
	void ResizeText( string tit ){

		string[] titles = tit.Split( new string[]{" "}, System.StringSplitOptions.RemoveEmptyEntries );

		foreach( string b in titles ){

			if( b.Length > 8 ){
				title.fontSize = 23;
				break;
			}
		}

	}

}
