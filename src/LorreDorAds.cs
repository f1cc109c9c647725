/*
 * Fetches one promotional ad from the Parse cloud function "GetAds" when the component starts,
 * then shows it as a full-screen overlay at most once per day. Start launches the GetAd coroutine,
 * which fills url, the banner sprite and the description, and sets adAvailable only when both a
 * link and an image arrived. ShowAd runs on the Escape key or when the app resumes; it checks that
 * flag and the saved day, activates the canvas and freezes game time, and HideAd undoes both.
 * Impressions and clicks are written back to the same ParseObject held in ad.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Parse;
using System;

public class LorreDorAds : MonoBehaviour
{
    public Canvas canvas;
    public Image bannerImage;
    public Text descriptionText;
    public string adsClass;
    public int gameID;

    /// <summary>
    /// Set only by GetAd once a link and a sprite are both in place; ShowAd does nothing while it
    /// is false.
    /// </summary>
    bool adAvailable = false;

    string url;
    string desc;
    Texture2D image;
    Sprite imageSprite;

    ParseObject ad;
    
    /// <summary>
    /// Limits click counting to once per component lifetime; later taps still open the link.
    /// </summary>
    bool clickedAd;

    void Start()
    {
        StartCoroutine("GetAd");
    }

    public void OnBannerClicked()
    {
        if (!clickedAd)
            SendClickedData();

        Application.OpenURL(url);
    }

    public void OnResumeClicked()
    {
        HideAd();
    }

    public void OnQuitClicked()
    {
        Application.Quit();
    }

    void Update()
    {
        // GetKey is true on every frame the key is held, but the inactive-canvas check in ShowAd
        // keeps an ad already on screen from being shown again.
        if (Input.GetKey(KeyCode.Escape))
        {
            ShowAd();
        }
    }

    void OnApplicationPause(bool status)
    {
        // status is false when the app returns to the foreground, so the ad is offered on resume,
        // not on pause.
        if (!status)
        {
            ShowAd();
        }
    }

    void ShowAd()
    {
        if (!canvas.gameObject.activeInHierarchy && adAvailable)
        {
            int day = DateTime.Now.DayOfYear;
            // The stored value is the day-of-year number, so a second call on the same day returns
            // before anything is shown or counted.
            if (PlayerPrefs.GetInt("shownAdOn", 0) == day)
                return;

            PlayerPrefs.SetInt("shownAdOn", day);

            canvas.gameObject.SetActive(true);
            // Freezes time-scaled gameplay while the overlay is up; HideAd sets it back to 1.
            Time.timeScale = 0f;

            

            // "shownAd" is never reset in this class, so the unique impression is counted only
            // once for as long as the saved preferences last.
            if (PlayerPrefs.GetInt("shownAd", 0) != 1)
            {
                PlayerPrefs.SetInt("shownAd", 1);
                if (ad != null)
                {
                    ad.Increment("uniqueImp");
                    ad.SaveAsync();
                }
            }
        }
    }

    void HideAd()
    {
        canvas.gameObject.SetActive(false);
        Time.timeScale = 1f;
    }

    IEnumerator GetAd()
    {
        var parameters = new Dictionary<string, object>();
        parameters.Add("gameID", gameID);

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            parameters.Add("os", "iOS");
        }
        else
        {
            parameters.Add("os", "Android");
        }

        // The call returns a task; the loop below polls it once per frame so the coroutine waits
        // without blocking the main thread.
        var queryTask = ParseCloud.CallFunctionAsync<ParseObject>("GetAds", parameters);

        while (!queryTask.IsCompleted)
            yield return null;

        if (!queryTask.IsFaulted && !queryTask.IsCanceled)
        {
            ad = null;
            ad = queryTask.Result;

            if(ad != null)
            {
                if (Application.platform != RuntimePlatform.IPhonePlayer)
                    url = ad.Get<string>("androidURL");
                else
                    url = ad.Get<string>("iosURL");

                // The banner is downloaded with WWW and turned into a sprite covering the whole
                // texture with a centred pivot.
                ParseFile banner = ad.Get<ParseFile>("promoImage");
                if(banner != null && banner.Url != null)
                {
                    WWW www = new WWW(banner.Url.AbsoluteUri);
                    yield return www;
                    image = www.texture;
                    www.Dispose();
                    imageSprite = Sprite.Create(image, new Rect(0, 0, image.width, image.height), Vector2.one * 0.5f);
                }
                desc = ad.Get<string>("promoText");

                // A missing description is allowed, but without both a link and an image the ad
                // stays unavailable.
                if(!string.IsNullOrEmpty(url) && imageSprite != null)
                {
                    if(desc != null)
                    {
                        descriptionText.text = desc;
                    }
                    bannerImage.sprite = imageSprite;
                    adAvailable = true;
                }
            }
        }
        else if (queryTask.Exception != null)
        {
            foreach (var e in queryTask.Exception.InnerExceptions)
            {
                // A ParseException logs its code; any other failure logs its message.
                ParseException error = e as ParseException;
                Debug.Log("WEED GAMES ADS ERROR: " + (error != null ? error.Code.ToString() : e.Message));
            }
        }
    }

    void SendClickedData()
    {
        clickedAd = true;
        if (ad != null)
        {
            ad.Increment("clicks");
            ad.SaveAsync();
        }
    }
}
