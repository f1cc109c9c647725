/*
 * Moves a bong between shelf, selected and smoking anchor transforms with LeanTween, and shows it
 * only while its merch item has stock. The active state of the wind zone marks the bong as
 * selected: a click while it is off resets the shared game and selects this bong. PositionBong's
 * rotate tween ends in Next, which sets the game step to 4 and starts the trippy controller.
 * LightUp and LightOut start and stop the inner smoke together with each extra particle system.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using dalreno;

public class Bong : MonoBehaviour {

    public Merch merch;
    public int weedNeeded;
    public float smokeTime;
    public int highStrength;

	public GameObject				windZone;								// Reference to windZone, which deflects particle system to create a smoke environment

	public ParticleSystem			innerSmoke;								// Inner Smoke to be pulled into the body
	public string					bongSound;

    public GameObject weedPosition;
    public GameObject lighterPosition; 
    public GameObject shelfPosition;
    public GameObject bongPosition;
    public GameObject smokePosition;

    public ParticleSystem[] extraParticles;

	void Start() {
        EnableBong();
	}

    public void EnableBong() {
        // A quantity of zero or below hides the whole object until EnableBong runs again.
        if (merch.Quantity > 0) {
            gameObject.SetActive(true);
        }
        else {
            gameObject.SetActive(false);
        }
    }

    public virtual void Reset() {
        // Cancelling first stops any pending select or position tween from fighting the one-second
        // return to the shelf.
        LeanTween.cancel(gameObject);
        LeanTween.move(gameObject, shelfPosition.transform.position, 1).setDelay(0);
        LeanTween.rotate(gameObject, shelfPosition.transform.rotation.eulerAngles, 1).setDelay(0);

        windZone.SetActive (false);
    }

    public virtual void YoClick() {
        // An active wind zone means this bong is already selected, so repeat clicks do nothing.
        if (!windZone.activeSelf) {
            MasterAudio.PlaySound("click");
            SmokeGame.Instance.ResetAll();
            SelectBong();
        }
    }

    public virtual void SelectBong() {
        SmokeGame.Instance.SelectBong(this);
        LeanTween.move(gameObject, bongPosition.transform.position, 1).setDelay(0);
        LeanTween.rotate(gameObject, bongPosition.transform.rotation.eulerAngles, 1).setDelay(0);

        windZone.SetActive(true);
    }

    public virtual void PositionBong() {
        // The 1.5 s delay lets the 1 s select tween finish first; Next fires when the rotate ends,
        // about 2.5 s after this call.
        LeanTween.move(gameObject, smokePosition.transform.position, 1).setDelay(1.5f);
        LeanTween.rotate(gameObject, smokePosition.transform.rotation.eulerAngles, 1).setDelay(1.5f).setOnComplete(Next);
    }

    public virtual void Next() {
        SmokeGame.Instance.Step = 4;
        SmokeGame.Instance.trippyController.Init();
    }

	public void LightUp() {
		innerSmoke.Play();
        foreach (ParticleSystem particle in extraParticles) {
            particle.Play();
        }
		
		MasterAudio.PlaySound(bongSound);
	}

    public void LightOut() {
        innerSmoke.Stop();
        foreach (ParticleSystem particle in extraParticles) {
            particle.Stop();
        }
    }

}
