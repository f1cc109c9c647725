/*
 * Sends shoppers entering the trigger into the shop by tag; CNPC entrants are first aimed at by an
 * active security guard unless flagged jacked.
 */
using UnityEngine;

public class EnterTrigger : MonoBehaviour {

	public SecurityGuard security;

	void OnTriggerEnter (Collider other) {
		if(other.tag=="NPC" || other.tag == "SNPC"){ //if it's entered only
			other.gameObject.GetComponent<AI>().EnterShop();
		}else if(other.tag == "CNPC"){		
			CAI aiController = other.GetComponent<CAI>();

			if(!aiController.jacked && security.gameObject.activeSelf){
				//make this guy the target
				security.Aim(aiController);
			}

			aiController.Enter();
		}
	}
}
