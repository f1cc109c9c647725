/*
 * Moves the camera to goToLocation on a click, or to goToLocation2 when a second click comes
 * within 0.3 seconds of the previous one.
 */
using UnityEngine;
using dalreno;
using DarkTonic.MasterAudio;

public class DoubleNavButton : NavButton {

	public Transform goToLocation2;
	float clickTime;

	public void DoubleClick()
	{
		MasterAudio.PlaySound("click");
		// realtimeSinceStartup ignores the time scale, so the gap is measured the same even if
		// game time is slowed or paused.
		if(Time.realtimeSinceStartup-clickTime < 0.30f ) Manager.Instance.Cam.GoTo(goToLocation2);
		else  Manager.Instance.Cam.GoTo(goToLocation);
		clickTime = Time.realtimeSinceStartup;
	}
}
