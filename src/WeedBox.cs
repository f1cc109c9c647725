/*
 * The weed box for its step in the smoking sequence. With the weed inventory on, a tap opens an
 * inventory picker and WeedSelected raises the bud afterwards; otherwise the bong's required weed
 * is taken from the player's stock at once and the bud rises, or a dialog explains the shortfall.
 * Opening the lid advances Step when its tween ends.
 */
using UnityEngine;
using dalreno;

public class WeedBox : MonoBehaviour {

	public int step;
	public GameObject top;

	bool clicked;

#region MonoBehaviour Methods

	public void YoClick(){

		if( !clicked &&  SmokeGame.Instance.bong != null && SmokeGame.Instance.nextStep( step ) ){

			if( SmokeGame.Instance.useWeedInventory ){

				Manager.Instance.UI.inventoryUI.InitWeedInventory( SmokeGame.Instance.bong.weedNeeded );
				Open();

			}else{

				// Holding exactly the needed amount is enough, e.g. 2 g held for 2 g needed.
				if( Game.Instance.Weed >= SmokeGame.Instance.bong.weedNeeded ){

					Game.Instance.Weed = -SmokeGame.Instance.bong.weedNeeded;

					clicked = true;

					Open();

					SmokeGame.Instance.weedBig.RiseUp();

				}else{

					Manager.Instance.UI.ShowDialog
					( 
						gameObject,	"Not Enough Marijuana!",

						" You need to have at least " + SmokeGame.Instance.bong.weedNeeded +
						"g. of weed to smoke from the " + SmokeGame.Instance.bong.merch.mName + ". \n" +
						"If only there was a Medical Marijuana Dispensary nearby...",

						"Ok", null

					);

				}
			}
		}
	}
#endregion

	// Pass weed from inventory UI
	public void WeedSelected(){
		clicked = true;

		SmokeGame.Instance.weedBig.RiseUp();
	}

	public void Open(){
		LeanTween.rotateZ( top, 120f, 1f ).setEase( LeanTweenType.easeOutBack ).setOnComplete( Next );

	}

	void Next(){
		SmokeGame.Instance.Step = step + 1;
	}

	public void Close(){
		LeanTween.rotateZ( top, 0, 0.5f ).setDelay( 0.5f );
	}

	public void Reset(){
		clicked = false;
		Close();
	}
}
