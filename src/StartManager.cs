/*
 * At quality level 2, the camera snaps outdoors, then after 2 seconds flies indoors over 3 seconds
 * while the door opens one second in; otherwise it snaps straight indoors. Either way, EnableGame
 * then removes BuildingsInvisible. It then starts the tutorial when the location's First flag is 1
 * or unset, or else enables the camera, controls and NPC spawning.
 */
using UnityEngine;

public class StartManager : MonoBehaviour
{
	private GameObject buildings;
	private CamNav cam;
	public Transform outdoorPosition;
	public Transform indoorPosition;
	private bool firstRun;
	
	void Start()
	{
		cam = Manager.Instance.Cam;
		if(Manager.Instance.Quality.CurrentQuality == 2)
		{
			cam.GoTo(outdoorPosition, 0.001f, Nothing);
			Invoke("FlyIn",2);
		}
        else cam.GoTo(indoorPosition, 0.001f, EnableGame);
	}
	
	void FlyIn()
	{
		cam.EnableControllers(false);
		cam.GoTo(indoorPosition, 3, EnableGame);
		LeanTween.delayedCall(1f, LineManager.Instance.OpenDoor);
	}
	
	void EnableGame()
	{
		buildings = GameObject.Find("BuildingsInvisible");
		if(buildings)
		{
			DestroyImmediate(buildings);
		}
		
		if(ASS.Instance.GetInt(Game.Instance.Location + "First", 1) == 1) FindObjectOfType<Tutorial>().StartTutorial();
		else 
		{
			cam.EnableStuff();
			Manager.Instance.UI.ShowControls();
			Manager.Instance.Spawn.SpawnNPC();
		}
	}
	
	/// <summary>
	/// An empty callback for the instant outdoor snap, which must not start the game yet.
	/// </summary>
	void Nothing()
	{}
}
