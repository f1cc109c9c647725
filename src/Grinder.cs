/*
 * Animates a grinder top through closing, grinding and opening. A click is taken once until Reset,
 * and only when SmokeGame.nextStep(step) returns true. Each stage chains to the next through tween
 * completion callbacks, ending in ShowNugz, which advances the game step past this grinder's step
 * and raises the small weed.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using dalreno;

public class Grinder : MonoBehaviour {

	public 	GameObject 	top;													// grinder top
	public 	GameObject 	openPosition;											// open position of grinder top
	public 	GameObject 	closedPosition;											// closed position of grinder top
	public 	GameObject 	groundWeed;												// ground weed in grinder

    public bool clicked = false;

    public int step = 2;

	// Grinder can be opened
	private void YoClick() {
        if (!clicked && SmokeGame.Instance.nextStep(step)) {
            clicked = true;
            MasterAudio.PlaySound("click");

			Close();
		}
	}

	public void Close() {
		// The top goes a quarter unit above its closed spot, turns from 0.3 s, then drops into
		// place between 0.5 s and 1.5 s before grinding starts.
		LeanTween.move(top, closedPosition.transform.position + Vector3.up * 0.25f, 0.5f);
		LeanTween.rotate(top, closedPosition.transform.rotation.eulerAngles, 1).setDelay(0.3f);

		LeanTween.move(top, closedPosition.transform.position, 1).setDelay(0.5f).setOnComplete(Grind);

	}

	public void Grind() {
		MasterAudio.PlaySound("grind");

		groundWeed.SetActive(true);          // turns on ground weed
        SmokeGame.Instance.weedBig.Reset();

		// Every swing targets an angle relative to this starting yaw; integer Random.Range
		// excludes its upper bound, so forward swings are 100 to 109 degrees and back swings go up
		// to 9 or 19 degrees.
		float currentRot = top.transform.rotation.eulerAngles.y;

		LeanTween.rotateY(top, currentRot + Random.Range(100, 110), 0.4f).setDelay(0.2f);
		LeanTween.rotateY(top, currentRot - Random.Range(0, 10), 0.4f).setDelay(0.6f);
		LeanTween.rotateY(top, currentRot + Random.Range(100, 110), 0.5f).setDelay(1.2f);
		LeanTween.rotateY(top, currentRot - Random.Range(0, 20), 0.6f).setDelay(1.7f).setOnComplete(Open);

	}

	// Opens up the grinder
	public void Open() {
		LeanTween.move(top, openPosition.transform.position + Vector3.up * 0.25f, 0.5f).setDelay(0.5f);
		LeanTween.rotate(top, openPosition.transform.rotation.eulerAngles, 1).setDelay(0.8f);
		
		LeanTween.move(top, openPosition.transform.position, 1).setDelay(1f).setOnComplete(ShowNugz);
	}

    public void ShowNugz() {
        // With the default step of 2, the game moves to step 3.
        SmokeGame.Instance.Step = step + 1;
        SmokeGame.Instance.weedSmall.RiseUp();
    }

    public void Reset() {
        clicked = false;
        LeanTween.cancel(top);
        // The top is set in place directly, with no tween, after pending tweens are cancelled.
        top.transform.position = openPosition.transform.position;
        top.transform.rotation = openPosition.transform.rotation;
        groundWeed.SetActive(false);
    }

}
