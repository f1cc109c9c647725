/*
 * Scales a bud with a growth percentage: from zero at 0.6 to full stored size at 1.0.
 */
using UnityEngine;

public class BudScript : MonoBehaviour {
	public Vector3 size;
	public Renderer rend;
	
	public void Init(Vector3 budSize){
		size = budSize;
	}
	
	void SetColor(){
		var c = rend.material.color;
		c.a = 0.3f;
		rend.material.color = c;
	}
	
	public void UpdateSize(float percent){
		if(percent > 0.6f){
			// At 0.8 the scale is size times 0.5; at 0.6 or below the scale is left unchanged.
			transform.localScale = size * (percent - 0.6f) / 0.4f;
		}
	}
}
