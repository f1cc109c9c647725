/*
 * Spawns crooks on a timer: each wait is a random 0 to 120 seconds above quietTime, after which
 * one crook may walk from origin to destination.
 */
using UnityEngine;

public class ThievesAndRobbers : MonoBehaviour {

	public GameObject[] thieves;
	public GameObject[] robbers;

	public Transform origin;
	public Transform destination;

	public int startLevel;
	public int startLevel2;

	GameObject activeAhole;

	public float quietTime;

	private float timer = 0;
	private float qt;

	void Awake(){
		qt = Random.Range(quietTime, quietTime+120f);
	}
	void Update () {
		timer+=Time.deltaTime;
		if(timer > qt){
			Spawn();
			qt = Random.Range(quietTime, quietTime+120f);
			timer = 0;
		}
	}
	void Spawn(){
		float d = Random.Range(0f,1f);
		// Nothing spawns while the last crook still exists or below startLevel; 80% of rolls bring
		// a thief, and the rest bring a robber only from startLevel2 and while this location's
		// Jacked value is below the XP level.
		if(!activeAhole && Game.Instance.XPLevel >= startLevel){
			if(d < 0.8f){
				activeAhole = Instantiate(thieves[Random.Range(0, thieves.GetLength(0))], origin.position, Quaternion.identity) as GameObject;
				activeAhole.GetComponent<CAI>().InitNPC(origin, destination);
			}else if(ASS.Instance.GetInt(Game.Instance.Location + "Jacked", 0) < Game.Instance.XPLevel && Game.Instance.XPLevel >= startLevel2){
				activeAhole = Instantiate(robbers[Random.Range(0, robbers.GetLength(0))], origin.position, Quaternion.identity) as GameObject;
				activeAhole.GetComponent<CAI>().InitNPC(origin, destination);
			}
		}
	}
}
