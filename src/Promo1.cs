/*
 * Once the sky clock passes hour 18.1, stops the sky, enables blur and grows the blur size by 10
 * per second until it reaches 4. Pressing s reloads the Promo1 scene.
 */
using UnityEngine;

public class Promo1 : MonoBehaviour
{
	public TOD_Sky sky;
	Transform target;
	DepthOfFieldScatter dof;
	bool blur;
	float amount;
	void Awake(){
		dof = GetComponent<DepthOfFieldScatter>();
	}
	void Update() {
		if(sky.Cycle.Hour > 18.1)
		{
			sky.enabled = false;
			blur = true;
			dof.SendMessage("EnableBitch");
		}
		if(blur && amount < 4)
		{
			amount += Time.deltaTime*10;
			dof.maxBlurSize = amount;
		}
		if(Input.GetKeyDown("s"))
		{
			Application.LoadLevel("Promo1");
		}
	}
}
