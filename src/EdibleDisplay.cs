/*
 * Shows each plate only while its linked baked item has a positive quantity.
 */
using UnityEngine;

public class EdibleDisplay : MonoBehaviour {

	public EdiblePlate[] plates;

	void Start () {
		UpdatePlates();
	}
	
	/// <summary>
	/// Call this again after quantities change; Start runs it only once.
	/// </summary>
	public void UpdatePlates(){
		foreach(EdiblePlate e in plates){
			if(e.edibleItem.EQuantity > 0){
				e.gameObject.SetActive(true);
			} else {
				e.gameObject.SetActive(false);
			}
		}
	}
}
