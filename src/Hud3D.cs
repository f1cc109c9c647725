/*
 * Animates a stun gun and a thrown bottle with LeanTween, turning the camera object on while they
 * move. ShowTazer moves the gun to showPos, zaps, and 0.6 seconds later HideTazer returns it to
 * hidePos and turns both off. The tazerVisible flag stops repeated show or hide calls from
 * restarting a move.
 */
using UnityEngine;
using dalreno;

public class Hud3D : Singleton<Hud3D> {
	public GameObject camera;
	public GameObject tazer;
	public GameObject bottle;
	public GameObject hidePos;
	public GameObject showPos;

	private CharacterController characterController;
	private bool tazerVisible;
	// Use this for initialization
	void Start () {
		DisableTazer();
	}
		
	public void ShowTazer(){
		if(!tazerVisible){
			// Cancelling stops a running hide tween, so the two moves don't fight over the
			// transform.
			LeanTween.cancel(tazer);
			tazerVisible = true;
			tazer.SetActive(true);
			camera.SetActive(true);
			LeanTween.move(tazer, showPos.transform.position, 1f).setEase(LeanTweenType.easeOutCubic);
			LeanTween.rotate(tazer, showPos.transform.rotation.eulerAngles, 1f).setOnComplete(ZapTazer);
		}
	}
	void ZapTazer(){
		LeanTween.delayedCall(0.6f, HideTazer);
		DarkTonic.MasterAudio.MasterAudio.PlaySound("taser");
	}
	public void HideTazer(){
		if(tazerVisible){
			LeanTween.cancel(tazer);
			tazerVisible = false;
			LeanTween.move(tazer, hidePos.transform.position, 1f).setEase(LeanTweenType.easeInCubic);
			LeanTween.rotate(tazer, hidePos.transform.rotation.eulerAngles, 1f).setOnComplete(DisableTazer);
		}
	}
	void DisableTazer(){
		tazer.SetActive(false);
		camera.SetActive(false);
	}
	public void ThrowBottle(Vector3 targetPos){
		DarkTonic.MasterAudio.MasterAudio.PlaySound("throw");
		camera.SetActive(true);
		bottle.SetActive(true);
		// The bottle starts at the main camera and reaches 1.5 units above the target in 0.7
		// seconds while spinning 700 degrees. On arrival it plays the break sound and turns off.
		bottle.transform.position = Camera.main.transform.position;
		LeanTween.rotateAround(bottle, Vector3.forward, 700f, 0.7f);
		LeanTween.move(bottle, targetPos + Vector3.up*1.5f, 0.7f).setOnComplete(DisableBottle);
	}
	void DisableBottle(){
		DarkTonic.MasterAudio.MasterAudio.PlaySound("break");
		bottle.SetActive(false);
		camera.SetActive(false);
	}
}
