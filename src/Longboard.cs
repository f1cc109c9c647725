/*
 * Moves a skateboard forward along its own axis: Push restores full speed every pushTime seconds,
 * speed decays by 1 per second in between, velocity eases toward speed, and the wheels spin in
 * step with velocity.
 */
using UnityEngine;
using System.Collections;

public class Longboard : MonoBehaviour {

	public bool skate;
	public float speed;
	public float pushTime;
	public Transform[] wheels;
	public Animator skater;
	
	float velocity;
	int wheelCount;

	void Awake(){
		wheelCount = wheels.GetLength(0);
	}

	void Start () {
		StartCoroutine("Push");
	}
	
	// Update is called once per frame
	void Update () {
		velocity = Mathf.Lerp(velocity, speed, Time.deltaTime);
		speed -= Time.deltaTime;

		if(speed < 0){
			speed = 0;
		}

		transform.Translate(Vector3.forward * Time.deltaTime * velocity, Space.Self);

		for(int i = 0; i < wheelCount; i++){
			// Wheels 0 and 1 turn about +x, the rest about -x, at 50 degrees per second per unit
			// of velocity.
			if(i < 2){
				wheels[i].Rotate(Vector3.right * Time.deltaTime * (velocity) * 50, Space.Self);
			}else{
				wheels[i].Rotate(Vector3.left * Time.deltaTime * (velocity) * 50, Space.Self);
			}	
			
		}
	}

	IEnumerator Push(){
		// The inspector speed becomes the push speed; skate is checked once per push cycle.
		float maxSpeed = speed;
		speed = 0;

		while(skate){
			speed = maxSpeed;
			skater.SetTrigger("KickPush");
			yield return new WaitForSeconds(pushTime);
		}
	}

}
