/*
 * Holds game-wide static settings and opens store pages for an advert, rating and more games,
 * using a market link on Android and a web or store link on any other platform.
 */
using UnityEngine;

public class GameSpecific {

	public static int slot = 0;

	public static int locationNo = 1;
	public static string location = string.Empty;
	public static string packageName = "com.velbemex.weedshop";
    public static string billingPrefix = "weedshop";
    public static int version = 1;
    public static string appID = "YOUR_APP_ID";
    public static string token = "YOUR_TOKEN";

    /// <summary>
    /// Always returns true, whatever platform the game runs on.
    /// </summary>
    public static bool IsMobile () {
        return true;
    }

    public static void AdvertisementAction()
    {
		// Any platform other than Android, including the editor, takes the else branch.
		if (Application.platform == RuntimePlatform.Android) {
			Application.OpenURL ("market://details?id=com.lorredor.highlife");
		} else {
			Application.OpenURL ("https://itunes.apple.com/app/id1108893870");
		}
    }

	public static void RateAction()
	{
		if (Application.platform == RuntimePlatform.Android) {
			// Built from packageName, so changing that field changes which page opens.
			Application.OpenURL ("market://details?id=" + packageName);
		} else {
			Application.OpenURL ("itms-apps://itunes.apple.com/app/id" + packageName);
		}
	}

	public static void MoreGamesAction()
	{
		if (Application.platform == RuntimePlatform.Android) {
			Application.OpenURL ("market://search?q=pub:Sample+Publisher");
		} else {
			Application.OpenURL ("itms-apps://itunes.apple.com/artist/sample-publisher/id836948222");
		}
	}
}
