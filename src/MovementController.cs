/*
 * Drives a character by root motion while a NavMeshAgent only plans the path. Each frame it syncs
 * the agent to the transform, measures speed and turn toward the agent's desired velocity, and
 * damps the animator's Speed.
 */
using UnityEngine;

public class MovementController : MonoBehaviour {
	
	public float speedDampTime;

	private NavMeshAgent nav;
	private Animator anim;
	private Rigidbody rigid;
	
	public float deadZone = 1.0f;
	public float deadDistance = 0.5f;
	
	public float speedUp = 2.0f;
	
	void Awake(){
		nav = GetComponent<NavMeshAgent>();
		anim = GetComponent<Animator>();
		rigid = GetComponent<Rigidbody>();
		
		nav.updateRotation = true;
		// The agent does not move the transform; OnAnimatorMove sets the rigidbody velocity
		// instead.
		nav.updatePosition = false;
		
		nav.radius = 0.4f;
		
		anim.applyRootMotion = true;
		
		// Set in degrees, converted to radians once; 1 becomes about 0.0175.
		deadZone *= Mathf.Deg2Rad;
	}
	
	void Update(){
		NavAnimSetup();
	}
	
	public void NavAnimSetup(){
		nav.nextPosition = transform.position;
		
		float speed = Vector3.Project(nav.desiredVelocity, transform.forward).magnitude;
		float angle = FindAngle(transform.forward, nav.desiredVelocity, transform.up);
		
		// Small misalignments snap the facing straight at the desired direction.
		if(Mathf.Abs(angle) < deadZone){
			transform.LookAt(transform.position + nav.desiredVelocity);
			angle = 0.0f;
		}
		
		float dist = Vector3.Distance(transform.position, nav.destination);
		if(dist < deadDistance){
			speed = 0;
			angle = 0;
			nav.updateRotation = false;
		} else {
			nav.updateRotation = true;
		}
		
		SetAnimator(speed, angle);
	}
	
	float FindAngle(Vector3 fromVector, Vector3 toVector, Vector3 upVector){
		
		if(toVector == Vector3.zero){
			return 0.0f;
		}
		
		float angle = Vector3.Angle(fromVector, toVector);
		Vector3 normal = Vector3.Cross(fromVector, toVector);
		// The cross product dotted with up signs the angle: positive when the target lies to the
		// right.
		angle *= Mathf.Sign(Vector3.Dot(normal, upVector));
		angle *= Mathf.Deg2Rad;
		
		return angle;
	}
	
	public void SetAnimator(float speed, float angle){
		anim.SetFloat("Speed",speed,speedDampTime,Time.deltaTime);
	}

	void OnAnimatorMove(){
		// WalkSpeed 1.5 times speedUp 2 gives 3 units per second forward.
		Vector3 velocity = transform.forward * anim.GetFloat("WalkSpeed") * speedUp;
		
		rigid.velocity = velocity;
	}
}
