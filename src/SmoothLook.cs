/*
 * Turns this object toward a target after other objects move each frame, smoothly or instantly.
 * The instant mode also eases an alpha value toward 0 inside minDistance and toward 1 outside it.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Look At CS")]
public class SmoothLook : MonoBehaviour {
	public Transform target;
	public float damping = 6.0f;
	public bool smooth = true;
	public float minDistance = 10;
	
	public string property = string.Empty;
	private Color color;
	float alpha = 1f;
	Transform _myTransform;
	
	void Awake(){
		_myTransform = transform;
	}
	
	void Start () {
	}
	
	void Update () {
	}
	
	void LateUpdate () {
		if(target){
			if(smooth){
				var rotation = Quaternion.LookRotation(target.position - _myTransform.position);
				// Damping 6 at 60 frames per second moves a tenth of the way each frame.
				_myTransform.rotation = Quaternion.Slerp (_myTransform.rotation, rotation, Time.deltaTime * damping);
			} else {
				// Aims the object's back, not its front, at the target.
				_myTransform.rotation = Quaternion.FromToRotation(-Vector3.forward, (new Vector3(target.position.x, target.position.y, target.position.z) - _myTransform.position).normalized);
				
				float distance = Vector3.Distance(target.position, _myTransform.position);
				if(distance < minDistance){
					alpha = Mathf.Lerp(alpha, 0f, Time.deltaTime * 2);
				} else {
					alpha = Mathf.Lerp(alpha, 1f, Time.deltaTime * 2);
				}
			}
		}
	}
}
