/*
 * At start, the object is shown only once XP level reaches level: with level 5, it appears from
 * level 5 up.
 */
using UnityEngine;
using dalreno;

public class ShowOnLevel : MonoBehaviour {

    public int level;

	// Use this for initialization
	void Start () {
	     if(Game.Instance.XPLevel < level){
            gameObject.SetActive(false);
        }else{
            gameObject.SetActive(true);
        }
	}
}
