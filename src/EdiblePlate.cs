/*
 * Links a plate to the Bake item whose quantity EdibleDisplay checks.
 */
using UnityEngine;

public class EdiblePlate : MonoBehaviour {

	public Bake edibleItem;

}
