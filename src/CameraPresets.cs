using UnityEngine;
using dalreno;

/// <summary>
/// Camera poses the game moves the main camera to.
/// </summary>
public class CameraPresets : Singleton<CameraPresets> {

	public Transform registerCamera;
	public Transform weedCamera;
	public Transform ovenCamera;
	public Transform pcCamera;
	public Transform smokeCamera;
	public Transform cookCamera;
}
