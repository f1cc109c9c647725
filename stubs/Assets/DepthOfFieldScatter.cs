// Stand-in for the depth-of-field image effect (DepthOfFieldScatter): keeps its blur size; "EnableBitch" turns it on.
using UnityEngine;

public class DepthOfFieldScatter : MonoBehaviour
{
	public float maxBlurSize;

	void EnableBitch() { enabled = true; }

	// what `look` shows
	public override string ToString() { return "blur " + maxBlurSize.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + (enabled ? "" : " (off)"); }
}
