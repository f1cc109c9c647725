using UnityEngine;

/// <summary>
/// Component with no behaviour of its own.
/// </summary>
public class TrippyCharacters : MonoBehaviour {
	public TrippyCharacters() {}

	void Start () {
	
	}
	
	void Update () {
	
	}
}
