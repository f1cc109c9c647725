/*
 * When enabled, the guard confronts each active CAI in the scene through the timed Attack
 * coroutine, while Update turns it toward the current target.
 */
using UnityEngine;
using System.Collections;
using DarkTonic.MasterAudio;

public class SecurityGuard : MonoBehaviour
{
	private Animator anim;
	private Transform target;
	private Vector3 origPos;

	private bool steal;

	// Use this for initialization
	void Awake ()
	{
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!target)return;

		SmoothLookAt(target.position);
	}

	void OnEnable()
	{
		CAI[] criminals = GameObject.FindObjectsOfType<CAI>();
		foreach(CAI cr in criminals)
		{
			if(cr != null && cr.gameObject.activeInHierarchy)
				Aim(cr);
		}
	}

	public void Aim(CAI criminal)
	{
		// Each call runs its own coroutine, but all runs share target and steal, so the latest
		// start wins until any run clears them.
		StartCoroutine("Attack", criminal);
	}

	IEnumerator Attack(CAI criminal)
	{
		anim.SetBool("Aim", true);
		target = criminal.transform;
		steal = criminal.sneak;

		criminal.CancelRoutines();

		// The whole sequence lasts 7 seconds: 3 aiming, 1 after scaring, 2 after the message, 1
		// after running away.
		yield return new WaitForSeconds(3);

		criminal.Scared();

		yield return new WaitForSeconds(1);

		MasterAudio.PlaySound("alert");
		if(!steal)Manager.Instance.UI.ShowMessage("Your security guard has just repelled a robbery!");
		else Manager.Instance.UI.ShowMessage("Your security guard has just stopped a shoplifting attempt!");

		yield return new WaitForSeconds(2);

		criminal.RunAway();

		yield return new WaitForSeconds(1);

		anim.SetBool("Aim", false);
		target = null;
	}

	public void SmoothLookAt(Vector3 pos)
	{
		Quaternion rotation = Quaternion.LookRotation(pos - transform.position);
		// Each frame closes a fraction of the remaining angle: at 60 fps, 3 × 1/60 = 0.05.
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 3);
	}
}
