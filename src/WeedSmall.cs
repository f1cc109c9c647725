/*
 * The nugs that go into the bong. Awake records each nug's start position; RiseUp lifts them one
 * after another 0.2 s apart into a bob and makes them clickable after 1 s, and a tap at the
 * matching step flies them to the bong's bowl and reparents them there. LightUp and LightOut tint
 * them and switch the light, and Reset restores position, parent and white tint.
 */
using UnityEngine;
using dalreno;
using DarkTonic.MasterAudio;

public class WeedSmall : MonoBehaviour {
	public GameObject light;
	public GameObject[] nugs;
	public Color color;

	public int step = 3;

	bool clickable;
	Vector3[] posOrig;

#region MonoBehaviour Methods

	void Awake(){

		posOrig = new Vector3[nugs.GetLength( 0 )];

		for( int i = 0; i < posOrig.GetLength( 0 ); i++){
			posOrig[i] = nugs[i].transform.position;
		}
	}

#endregion

#region YoSuckTouch Methods
	void YoClick(){
		if( clickable && SmokeGame.Instance.nextStep( step ) ){
			clickable = false;

			MasterAudio.PlaySound( "click" );

			FlyToBong();
		}
	}
#endregion

	public void Reset(){
		clickable = false;
		// A rise still under way must not make the nugs clickable again.
		LeanTween.cancel( gameObject );

		for( int i = 0; i < posOrig.GetLength( 0 ); i++){
			LeanTween.cancel( nugs[i] );
			nugs[i].transform.position = posOrig[i];
			// FlyToBong moved the nugs under the bong, so they are put back under this object.
			nugs[i].transform.parent = gameObject.transform;
			nugs[i].GetComponent<Renderer>().material.SetColor( "_ColorTint", Color.white );

		}

		light.SetActive( false );
	}

	public void RiseUp(){

		for( int i = 0; i < posOrig.GetLength( 0 ); i++){
			LeanTween.move( nugs[i], posOrig[i] + Vector3.up * 0.5f, 1f ).setEase( LeanTweenType.easeOutBack ).setDelay( 0.2f * i );
			// Each bob starts 1 s after its rise, when that rise ends, e.g. nug 2 rises at 0.4 s
			// and from 1.4 s bobs between its risen height and 0.01 above it.
			LeanTween.moveY( nugs[i], posOrig[i].y  + 0.51f, 1f ).setLoopPingPong().setDelay( 0.2f * i +1 ).setEase( LeanTweenType.easeInOutCubic );
		}

		LeanTween.delayedCall( gameObject, 1f, Clickable );
	}

	void Clickable(){
		clickable = true;
	}

	public void FlyToBong(){

		for( int i = 0; i < posOrig.GetLength( 0 ); i++){
			LeanTween.cancel( nugs[i] );
			LeanTween.move( nugs[i], SmokeGame.Instance.bong.weedPosition.transform.position, 1f ).setEase( LeanTweenType.easeInBack ).setDelay( 0.2f * i );
			nugs[i].transform.parent = SmokeGame.Instance.bong.weedPosition.transform;
		}

		SmokeGame.Instance.bong.PositionBong();
	}

	public void LightUp(){

		for( int i = 0; i < posOrig.GetLength( 0 ); i++){
			nugs[i].GetComponent<Renderer>().material.SetColor( "_ColorTint", color );
		}

		light.SetActive( true );

	}

	public void LightOut(){

		for( int i = 0; i < posOrig.GetLength( 0 ); i++){
			nugs[i].GetComponent<Renderer>().material.SetColor( "_ColorTint", Color.black );
		}

		light.SetActive( false );

	}
}
