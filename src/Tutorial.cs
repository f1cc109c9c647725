/*
 * Runs a first-visit tour: touch is blocked, each title and description is shown while the camera
 * moves to its point, then the location's First key is set to 0, the camera and controls come back
 * and customers spawn.
 */
using System.Collections;
using UnityEngine;

public class Tutorial : MonoBehaviour {
	public TutorialUI tut;

	public string[] titles;
	[TextArea]
	public string[] descriptions;
	public Transform[] cp;

	private CamNav cam;
	private float textTime = 5f;
	private float waitTime = 2f;
	private float travelTime = 3f;

	// Use this for initialization
	void Start () {
		cam = Manager.Instance.Cam;
	}
	public void StartTutorial(){
		TouchManager.Instance.Touch = false;
		tut.gameObject.SetActive(true);
		tut.Show();
		StartCoroutine("TR");
	}
	IEnumerator TR(){
		if(cp[0] != null) cam.GoTo(cp[0], 4f);
		tut.SetText(titles[0], descriptions[0]);
		yield return new WaitForSeconds(textTime);
		tut.Hide();
		// From step two on, the text appears two seconds into the three-second camera move; cp and
		// descriptions need as many entries as titles.
		for(int i = 1; i < titles.Length; i++){
			cam.GoTo(cp[i], travelTime);
			yield return new WaitForSeconds(waitTime);
			tut.SetText(titles[i], descriptions[i]);
			tut.Show();
			yield return new WaitForSeconds(textTime);
			tut.Hide();
		}
		yield return new WaitForSeconds(0.5f);
		tut.gameObject.SetActive(false);
		ASS.Instance.SetInt(Game.Instance.Location + "First", 0);
		cam.EnableStuff();
		Manager.Instance.UI.ShowControls();
		Manager.Instance.Spawn.SpawnNPC();
	}
}
