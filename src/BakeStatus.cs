/*
 * A status widget that fades in above a given object and shows progress and oven-health fills plus
 * a mm:ss countdown. Burnt swaps icons for fire or burn states, DestroyStatus fades the widget
 * out, and OnFaded destroys its object.
 */
using UnityEngine;
using UnityEngine.UI;

public class BakeStatus : MonoBehaviour {

	public UITween fadeIn;
	public UITween fadeOut;

	public Image progress;
	public Image ovenHealth;
	public Text time;

	public Image healthMain;
	public Image progressMain;

	public Sprite burnSprite;
	public Sprite fireSprite;

	public Sprite healthSprite;
	public Sprite progressSprite;

	public Follow3D follow;

#region Custom Methods

	// Place ui info above the oven.
	public void AssignTo( GameObject go ){

		fadeIn.Play();

		follow.AttachTo( go.transform );
	}

	public void Refresh(){
		progress.SetAllDirty();
		ovenHealth.SetAllDirty();
	}


	public void UpdateInfo( float healthStat, float bakeStat, float timeRemaining ){

		// If either fill image is missing, nothing is updated, including the time text.
		if( progress != null && ovenHealth != null ){

			progress.fillAmount = bakeStat;
			ovenHealth.fillAmount = healthStat;

			// Minutes and seconds are both floored, e.g. 125.7 seconds shows 02:05.
			time.text = string.Format("{0:00}:{1:00}", Mathf.FloorToInt( timeRemaining / 60 ), Mathf.FloorToInt( timeRemaining % 60) );

		}
	}

	public void DestroyStatus(){
		fadeOut.Play();
	}

	public void OnFaded(){
		DestroyImmediate( gameObject );
	}

	// Changes the ui icon to reflect in burn
	public void Burnt( int type ){

		// Type 0 marks the oven on fire, 1 marks the food burnt, -1 restores the normal progress
		// icon and fill; other values change nothing.
		switch( type ){

		case 0:
			healthMain.sprite = fireSprite;
			ovenHealth.enabled = false;
			break;

		case 1:
			progressMain.sprite = burnSprite;
			progress.enabled = false;
			break;
			
		case -1:
			progressMain.sprite = progressSprite;
			progress.enabled = true;
			break;
		}

	}
	#endregion

}
