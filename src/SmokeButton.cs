/*
 * Acts as the exit button for the two minigames, leaving whichever one the UI state says is
 * active. In any other state the click only plays the sound.
 */
using UnityEngine;

using DarkTonic.MasterAudio;

public class SmokeButton : MonoBehaviour
{

    public void OnClick()
    {
        MasterAudio.PlaySound("click");

        if (Manager.Instance.UI.state == UIManager.UI.Smoke)
            SmokeGame.Instance.QuitSmoke();

        if (Manager.Instance.UI.state == UIManager.UI.Bake)
            BakeGame.Instance.ExitBake();
    }
}
