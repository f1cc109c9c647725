/*
 * Passes a click on this object to BakeGame's YoClick.
 */
using UnityEngine;
using dalreno;

public class BakeTouch:MonoBehaviour
{
	private void YoClick()
	{
		BakeGame.Instance.YoClick();
	}
}
