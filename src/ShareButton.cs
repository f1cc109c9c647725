/*
 * Plays a click sound and, when realScreen is set, asks the assigned screenshot maker to take a
 * screenshot. Otherwise the click only plays the sound.
 */
using UnityEngine;

using DarkTonic.MasterAudio;

public class ShareButton : MonoBehaviour
{
    public Texture2D image;
    public Camera cam;
    public bool realScreen = false;
    public ScrenshotMaker sm;
    bool isProcessing;

    public void OnClick()
    {
        MasterAudio.PlaySound("click");
        if (realScreen)
        {          
            
            sm.TakeAScreenshot();
        }
    }
}
