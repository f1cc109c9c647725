/*
 * Adds a vapor bag to the bong. The bag is shown and hidden along with the bong, and it moves to
 * bagPos[0] on reset, [1] on select, [2] on positioning and [3] before inhaling. Next arms setup,
 * and the next click inflates the bag; inflated is set only when the grow tween ends, so clicks
 * made while the bag is still growing are ignored. A later click swings the bag over and inhales,
 * and the shrink tween ends by calling Reset.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using dalreno;

public class BongVapor : Bong {

	public GameObject bag;
	public GameObject bagScaleable;

	private bool setup = false;
	private bool inflated = false;

	public Transform[] bagPos;

	void OnEnable() {
		bag.SetActive(true);
	}

	void OnDisable() {
		bag.SetActive(false);
	}

	public override void SelectBong() {
		base.SelectBong();

		LeanTween.move(bag, bagPos[1].position, 1).setDelay(0);
		LeanTween.rotate(bag, bagPos[1].rotation.eulerAngles, 1).setDelay(0);
	}


	public override void PositionBong() {
		base.PositionBong();

		// The 2 s delay starts the bag half a second after the bong's own 1.5 s move.
		LeanTween.move(bag, bagPos[2].position, 1).setDelay(2f);
		LeanTween.rotate(bag, bagPos[2].rotation.eulerAngles, 1).setDelay(2f);
	}

    public override void Reset() {
        setup = false;
        inflated = false;
        SmokeGame.Instance.SmokeStop();
        SmokeOff();

        LeanTween.cancel(bag);
        LeanTween.cancel(bagScaleable);
        LeanTween.move(bag, bagPos[0].position, 1).setDelay(0);
        LeanTween.rotate(bag, bagPos[0].rotation.eulerAngles, 1).setDelay(0);

		// 0.3 is the empty bag scale; InflateBag grows it to one and Inhale shrinks it back.
		LeanTween.scale(bagScaleable, new Vector3(0.3f, 0.3f, 0.3f), 1);
		windZone.SetActive (false);
		base.Reset ();
	}

	public override void YoClick() {
		//Ensures bong holder hasn't been pulled by the vapor bull
		if (!windZone.activeSelf) {
			MasterAudio.PlaySound("click");
			SmokeGame.Instance.ResetAll();
			SelectBong ();
		} else if (setup) {							// The bong is set up with mouth piece and lighter attached
			InflateBag();
		} else if (inflated) {						// Bag is inflated, but bong holder hasn't been pulled yet
			DeflateBag();
		}

	}

	private void InflateBag() {
		setup = false;							// Bag is now fully inflated

		MasterAudio.PlaySound("beep");
		MasterAudio.PlaySound("vapor");

		LeanTween.scale(bagScaleable, Vector3.one, 3).setDelay(0.5f).setOnComplete(InflateFinished);
		// Particles start at 1.5 s, while the 3 s inflation that began at 0.5 s is still running,
		// so vapor appears as the bag fills.
		LeanTween.delayedCall(1.5f, SmokeOn);
	}

	private void InflateFinished() {
		inflated = true;
	}

	private void DeflateBag() {
		inflated = false;

		LeanTween.move(bag, bagPos[3].position, 1).setDelay(0);
		LeanTween.rotate(bag, bagPos[3].rotation.eulerAngles, 1).setDelay(0).setOnComplete(Inhale);
	}

	private void Inhale() {
        SmokeGame.Instance.SmokeStart();
		innerSmoke.Play ();

		// Deflate Bag
		LeanTween.scale(bagScaleable, new Vector3(0.3f, 0.3f, 0.3f), smokeTime).setDelay(0).setOnComplete(Reset);

		// With a smokeTime of 5, the extra particles stop at 3 s and Reset fires at 5 s when the
		// shrink ends.
		LeanTween.delayedCall (smokeTime - 2f, InnerOff);
	}

	/// <summary>
	/// Unlike the base, this leaves the game step unchanged and only arms setup so that the next
	/// click inflates the bag.
	/// </summary>
	public override void Next() {
		setup = true;

        // Start Trippy

        SmokeGame.Instance.trippyController.Init();
	}

	// Particle System Turns On
	public void SmokeOn() {
		foreach (ParticleSystem particle in extraParticles) {
			particle.Play();
		}

		// Sound
		MasterAudio.PlaySound(bongSound);
	}

	// Particle System Turns Off
	public void SmokeOff() {
		// Only innerSmoke is stopped here; InnerOff stops the extra particles.
		innerSmoke.Stop();
	}

	public void InnerOff() {
		foreach (ParticleSystem particle in extraParticles) {
			particle.Stop();
		}
	}
}
