using UnityEngine;

/// <summary>
/// A part of the shop that a pimp changes; parts sharing a parentName change together.
/// </summary>
public class Pimpable : MonoBehaviour {

	public string pimpName;
	public string parentName;

	public virtual void Init()
	{
		// A part with no parent is its own group.
		if(string.IsNullOrEmpty(parentName))
			parentName = pimpName;
	}
}
