/*
 * The weed bud for its step: once the box opens it rises and spins, and a tap at its step flies it
 * to the grinder and closes the box. On arrival it stops its tweens and advances Step; Reset puts
 * it back at the first spot.
 */
using UnityEngine;
using dalreno;
using DarkTonic.MasterAudio;

public class WeedBig : MonoBehaviour {

	public GameObject spot1;
	public GameObject spot2;

	public int step = 1;

	bool clicked;


#region YoSuckTouch Methods

	void YoClick(){
		if( !clicked && SmokeGame.Instance.nextStep( step ) ){

			clicked = true;

			MasterAudio.PlaySound( "click" );

			FlyToGrinder();
			
			SmokeGame.Instance.weedBox.Close();
		}
	}
	#endregion

	public void Reset(){

		clicked = false;

		LeanTween.cancel( gameObject );

		transform.position = spot1.transform.position;
	}

	public void RiseUp(){

		// Resetting first starts the rise from spot1 with any older tweens cancelled.
		Reset();

		LeanTween.moveY( gameObject, transform.position.y + 0.7f, 1f ).setDelay( 0.3f ).setEase( LeanTweenType.easeOutBack );

		LeanTween.rotateZ( gameObject, 1f, 1f ).setLoopType( LeanTweenType.linear );

	}

	public void FlyToGrinder(){
		LeanTween.move( gameObject, spot2.transform.position, 1f ).setEase( LeanTweenType.easeInBack ).setOnComplete( StopRotate );
	}

	public void StopRotate(){
		SmokeGame.Instance.Step = step + 1;
		LeanTween.cancel( gameObject );
	}
}
