using UnityEngine;
using dalreno;

public class WeedBox : MonoBehaviour {

	public int step;
	public GameObject top;

	bool clicked;

#region MonoBehaviour Methods

	public void YoClick(){

		// clicked stops a second tap from taking weed again.
		if( !clicked &&  Singleton<SmokeGame>.Instance.bong != null && Singleton<SmokeGame>.Instance.nextStep( step ) ){

			// In inventory mode nothing is taken here. WeedSelected later sets clicked and raises
			// the weed.
			if( Singleton<SmokeGame>.Instance.useWeedInventory ){

				Singleton<Manager>.Instance.UI.inventoryUI.InitWeedInventory( Singleton<SmokeGame>.Instance.bong.weedNeeded );
				Open();

			}else{

				if( Singleton<Game>.Instance.Weed >= Singleton<SmokeGame>.Instance.bong.weedNeeded ){

					Singleton<Game>.Instance.Weed = -Singleton<SmokeGame>.Instance.bong.weedNeeded;

					clicked = true;

					Open();

					Singleton<SmokeGame>.Instance.weedBig.RiseUp();

				}else{

					Singleton<Manager>.Instance.UI.ShowDialog
					( 
						gameObject,	"Not Enough Marijuana!",

						" You need to have at least " + Singleton<SmokeGame>.Instance.bong.weedNeeded +
						"g. of weed to smoke from the " + Singleton<SmokeGame>.Instance.bong.merch.mName + ". \n" +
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

		Singleton<SmokeGame>.Instance.weedBig.RiseUp();
	}

	public void Open(){
		// The step advances only after the lid finishes opening.
		LeanTween.rotateZ( top, 120f, 1f ).setEase( LeanTweenType.easeOutBack ).setOnComplete( Next );

	}

	void Next(){
		Singleton<SmokeGame>.Instance.Step = step + 1;
	}

	public void Close(){
		// The delay lets the weed fly out before the lid shuts.
		LeanTween.rotateZ( top, 0, 0.5f ).setDelay( 0.5f );
	}

	public void Reset(){
		clicked = false;
		Close();
	}
}
