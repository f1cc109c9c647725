/*
 * Each time the object is enabled, every material slot on each listed renderer is replaced with
 * mat.
 */
using UnityEngine;

public class ChangeWallpaper : MonoBehaviour {
	public Material mat;
	public MeshRenderer[] mr;
	
	void OnEnable(){
		foreach(MeshRenderer m in mr){
			var mats = m.materials;
			for (int i = 0; i < mats.GetLength(0); i++) {
				mats[i] = mat;
			}
			// Unity's materials getter returns an array copy, so it must be assigned back.
			m.materials = mats;
		}
	}
}
