/*
 * Shows its object only while the linked merch quantity is above zero.
 */
using UnityEngine;

public class LiveMerch : MonoBehaviour {
	
	public Merch merch;
		
	public void Activate () {
		int q = merch.Quantity;
		if(q > 0){
			gameObject.SetActive(true); 
		}else{
			gameObject.SetActive(false); 
		}
	}
}
