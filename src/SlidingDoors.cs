/*
 * Animates a pair of sliding doors along local Z: the x of each position vector is the open target
 * and the y is the closed one. OpenDoor restarts a ten-second timer on every call, so the doors
 * close ten seconds after the last open request. Enabling the component hides oldWall when it is
 * set and flags LineManager as sliding.
 */
using UnityEngine;

public class SlidingDoors : MonoBehaviour
{
    public GameObject oldWall;
    public GameObject lDoor;
    public GameObject rDoor;
    public Vector2 lDoorPos = new Vector2(3.68f, 2.37f);
    public Vector2 rDoorPos = new Vector2(-0.28f, 1.03f);

    bool open;
	
	void OnEnable() {
		if (oldWall != null) oldWall.SetActive(false);
		LineManager.Instance.Sliding = true;
	}

    public void OpenDoor()
    {
        CancelInvoke("CloseDoor");
        if (!open) {
            // Running tweens are cancelled so an opening animation never fights a closing one.
            LeanTween.cancel(lDoor);
            LeanTween.cancel(rDoor);
            open = true;
            LeanTween.moveLocalZ(lDoor, lDoorPos.x, 2.5f).setEase(LeanTweenType.easeOutBounce);
            LeanTween.moveLocalZ(rDoor, rDoorPos.x, 2.5f).setEase(LeanTweenType.easeOutBounce);
            DarkTonic.MasterAudio.MasterAudio.PlaySound("dingdong");
        }
        Invoke("CloseDoor", 10.0f);
    }

    public void CloseDoor()
    {
        if (open) {
            LeanTween.cancel(lDoor);
            LeanTween.cancel(rDoor);
            open = false;
            LeanTween.moveLocalZ(lDoor, lDoorPos.y, 2.0f).setEase(LeanTweenType.easeOutCubic);
            LeanTween.moveLocalZ(rDoor, rDoorPos.y, 2.0f).setEase(LeanTweenType.easeOutCubic);
        }
    }
}
