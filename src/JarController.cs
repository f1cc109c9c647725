/*
 * Shows one jar per owned supply 11 and fills the jars with the weed above 100, each jar holding
 * improveCapacity.
 */
using UnityEngine;
using dalreno;

public class JarController : MonoBehaviour {
	public int ammountPerJar;
	public JarScript[] jars;


	// Use this for initialization
	void Start () {
		UpdateJars();
		Manager.Instance.JC = this;
	}
	
	public void UpdateJars () {
		int jarNum = Inventory.Instance.supplyI.GetSupply(11).Quantity;
		for(int i=0; i<jars.GetLength(0);i++){
			if(i<jarNum){
				jars[i].gameObject.SetActive(true);
				// Shown jars are emptied first and refilled by UpdateWeed.
				jars[i].ScaleWeed(0);
			}else{
				jars[i].gameObject.SetActive(false);
			}
		}
		UpdateWeed();
	}

	public void UpdateWeed () {
		int weed = Game.Instance.Weed - 100;
		float capacity = Inventory.Instance.supplyI.GetSupply(11).improveCapacity;
		// Weed 350 with capacity 100 gives 250: two full jars and a third at half.
		int jarToUpdate = (int) (weed/capacity);
		float jarPercent = (weed%capacity)/capacity;
		int counter=0;
		for(int i=0; i< jarToUpdate; i++){			
			if(i >= jars.GetLength(0)){
				return;
			}
			jars[i].ScaleWeed(1);
			counter++;
		}			
		if(counter < jars.GetLength(0)){
			jars[counter].ScaleWeed(jarPercent);
		}
	}

}
