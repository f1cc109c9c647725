/*
 * Lists one strain for the smoke minigame, showing how many servings the current weed stock
 * allows, and passes one serving's amount to SmokeGame when tapped.
 */
using UnityEngine;

using DarkTonic.MasterAudio;

public class WeedItem : MonoBehaviour
{
    public UnityEngine.UI.Text title;
    public UnityEngine.UI.Text quantity;
    public UnityEngine.UI.Image button;

    Seed seed;
    int need;

    bool clicked;

    public void Init(int n, Seed s)
    {
        seed = s;
        need = n;

        title.text = seed.wName;
        // Servings are stock divided by yield times need; with integer values 50, 5 and 2 this is
        // 50 / 10 = 5.
        quantity.text = (Game.Instance.Weed/(seed.wYield*need)).ToString();
        button.sprite = seed.wImg;
    }

    public void OnClick()
    {
        if (!clicked)
        {
            clicked = true;
            // The same yield times need product is sent as the amount to smoke; the clicked flag
            // allows this once.
            SmokeGame.Instance.SelectWeed(seed.wYield * need);
            Manager.Instance.UI.inventoryUI.Hide();
            MasterAudio.PlaySound("click");
        }
    }
}
