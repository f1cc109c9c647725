/*
 * Refreshes the visibility of every listed merch item on Awake and on each later Activate call.
 */
using UnityEngine;
using dalreno;

public class MerchActivator : Singleton<MerchActivator> {
	public LiveMerch[] merchandise;
	
	void Awake () {
		Activate();
	}
	
	public void Activate () {
		foreach(LiveMerch m in merchandise){
			m.Activate();
		}		
	}
}
