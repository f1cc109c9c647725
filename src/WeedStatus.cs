/*
 * Floats a status panel over a plant showing water and health bars and the time left. AssignTo
 * places it on the plant and fades it in, UpdateInfo refreshes the values, and Infected swaps the
 * health icon for mold or mites. DestroyStatus fades it out; OnFaded fits UITween's onComplete
 * message, so the fade-out can remove the object when it ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeedStatus : MonoBehaviour
{
    public UITween fadeIn;
    public UITween fadeOut;

    public Image water;
    public Image health;
    public Text time;
    public Image healthMain;

    public Sprite moldSprite;
    public Sprite miteSprite;
    public Sprite healthSprite;

    /// <summary>
    /// Copies the plant's position and rotation and sets a fixed 0.8 scale.
    /// </summary>
    public void AssignTo(GameObject go)
    {
        fadeIn.Play();
        transform.position = go.transform.position;
        transform.rotation = go.transform.rotation;
        transform.localScale = Vector3.one * 0.8f;
    }

    public void Refresh()
    {
        // Marks both bars dirty so Unity rebuilds their graphics on the next redraw.
        water.SetAllDirty();
        health.SetAllDirty();
    }

    public void UpdateInfo(float waterStat, float healthStat, float timeRemaining)
    {
        // Image.fillAmount is used in the 0 to 1 range, so the stats are expected as fractions.
        water.fillAmount = waterStat;
        health.fillAmount = healthStat;
        time.text = string.Format("{0:00}:{1:00}", Mathf.FloorToInt(timeRemaining / 60), Mathf.FloorToInt(timeRemaining % 60));
    }

    public void DestroyStatus()
    {
        fadeOut.Play();
    }

    public void OnFaded()
    {
        DestroyImmediate(gameObject);
    }

    public void Infected(int type)
    {
        // 0 shows mold and 1 shows mites, both hiding the health bar; -1 restores the bar and its
        // icon, and any other value changes nothing.
        switch (type)
        {
            case 0:
                healthMain.sprite = moldSprite;
                health.enabled = false;
                break;
            case 1:
                healthMain.sprite = miteSprite;
                health.enabled = false;
                break;
            case -1:
                healthMain.sprite = healthSprite;
                health.enabled = true;
                break;
        }
    }
}
