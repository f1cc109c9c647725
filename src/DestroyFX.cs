/*
 * Removes this effect after destroyTime, by Destroy or by despawning to the "Main" pool.
 */
using UnityEngine;
using PathologicalGames;

public class DestroyFX : MonoBehaviour {
	public bool pool;
	public float destroyTime;
	
	void Start () {
		if(pool == false){
			Destroy(gameObject, destroyTime);
		} else {
			PoolManager.Pools["Main"].Despawn(transform, destroyTime);
		}
	}
}
