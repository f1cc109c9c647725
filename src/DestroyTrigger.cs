/*
 * Removes NPCs that touch this trigger once their AI flag shows they already visited or were
 * hijacked.
 */
using UnityEngine;

public class DestroyTrigger : MonoBehaviour {
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "NPC" && other.gameObject.GetComponent<AI>().hasEntered)
		{
			other.gameObject.SendMessage("ResetNpc", SendMessageOptions.DontRequireReceiver);
			// Plain NPCs are reset and deactivated rather than destroyed; the CNPC and SNPC kinds
			// are destroyed after one second.
			other.gameObject.SetActive(false);
		} else if(other.tag == "CNPC" && other.gameObject.GetComponent<CAI>().jacked) {
			GameObject.DestroyObject(other.gameObject, 1.0f);
		} else if(other.tag == "SNPC" && other.gameObject.GetComponent<AI>().hasEntered){
			GameObject.DestroyObject(other.gameObject, 1.0f);
		}
	}
}
