/*
 * A singleton that holds the smoking scene's props and tracks the chosen bong and a step counter.
 * The props act only when nextStep matches their own step with a bong selected, then advance Step
 * when their animation ends, e.g. WeedBig at step 1 sets Step to 2. SmokeStart and SmokeStop
 * switch the smoke particles and the controller's smoke flag, and stopping triggers the stoned
 * modes. ResetAll puts the props back, clears the bong and returns to step 0.
 */
using UnityEngine;
using dalreno;
using DarkTonic.MasterAudio;

public class SmokeGame : Singleton<SmokeGame> {

	public GameObject smokeTouch;

	public GameObject fxObject;
	public TrippyController trippyController;

	public ParticleSystem smokeOutter;
	public ParticleSystem smokeExhale;

	public Bong[] bongs;

	public WeedBox weedBox;

	public Grinder grinder;
	public WeedBig weedBig;
	public WeedSmall weedSmall;
	public Lighter lighter;

	public bool useWeedInventory;

	[HideInInspector]
	public Bong bong;

	int step;
	int weed = 1;

	#region MonoBehaviour Methods

	void Start(){

	}

	#endregion

	public void ResetAll(){

		weedBox.Reset();

		grinder.Reset();

		lighter.Reset();

		// The bong stays null until SelectBong, so it is only reset once one was chosen.
		if( bong != null ){
			bong.Reset();
		}

		weedBig.Reset();
		weedSmall.Reset();

		step = 0;
		weed = 1;
		bong = null;
	}

#region Accessors

	public int Weed{
		get{ return weed; }
		set{ weed = value; }
	}

	public int Step{
		get{ return step; }
		set{ step = value; }
	}

#endregion

	public bool nextStep( int cStep ){

		if( bong == null )
			return false;

		if( step == cStep ){
			return true;
		}

		return false;
	}

	public void EnterSmoke(){

		smokeTouch.SetActive( false );

		Manager.Instance.UI.SmokeOn();
	}

	public void QuitSmoke(){

		ResetAll();

		Manager.Instance.UI.SmokeOff();

		smokeTouch.SetActive( true );

		Manager.Instance.Cam.EnableControllers( true );
	}

	public void SelectWeed( int amount ){
		Weed = amount;

		Game.Instance.Weed = -amount;

		weedBox.WeedSelected();
	}

	public void SelectBong( Bong b ){
		bong = b;
	}

	public void SmokeStart(){
		trippyController.smoke = true;

		smokeOutter.Play();
		smokeExhale.Stop();
	}

	public void SmokeStop(){
		trippyController.smoke = false;

		smokeOutter.Stop();

		MasterAudio.PlaySound( "exhale" );

		smokeExhale.Play();

		trippyController.StonedMode();

	}

	public void EnableBongs(){
		if( bongs != null ){
			foreach( Bong b in bongs ){

				b.EnableBong();
			}
		}
	}

}
