using UnityEngine;

using DarkTonic.MasterAudio;

public class SmokeButton : MonoBehaviour
{

    public void OnClick()
    {
        MasterAudio.PlaySound("click");

        // Both checks are separate ifs; only the current UI state decides which mini-game is left.
        if (dalreno.Singleton<Manager>.Instance.UI.state == UIManager.UI.Smoke)
            dalreno.Singleton<SmokeGame>.Instance.QuitSmoke();

        if (dalreno.Singleton<Manager>.Instance.UI.state == UIManager.UI.Bake)
            dalreno.Singleton<BakeGame>.Instance.ExitBake();
    }
}
