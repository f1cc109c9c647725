/*
 * Tweens a UI element's anchored position or alpha with LeanTween. Awake caches the RectTransform
 * and a CanvasGroup, Play starts a tween from the current value, and Complete can send a named
 * message to the target and deactivate it. Stop cancels every LeanTween on the target.
 */
using UnityEngine;

public class UITween : MonoBehaviour
{
    public enum TT { Move, Alpha };
    public string tweenName;
    public TT tweenType;
    public GameObject target;
    public string onComplete;
    /// <summary>
    /// For Move this is the absolute anchored position the tween ends at, not a relative shift.
    /// </summary>
    public Vector2 offset = new Vector2();
    public float startValue = 0f;
    public float endValue = 0f;
    public float duration = 0f;
    public float delay = 0f;
    public bool playOnSart;
    public bool disableOnComplete;

    RectTransform rt;
    CanvasGroup cg;
    Vector2 anchor;

    void Awake()
    {
        // Both components are read from this object, while target may be a different object.
        rt = GetComponent<RectTransform>();
        if (target == null)
            target = gameObject;

        cg = GetComponent<CanvasGroup>();
        // An alpha tween needs a CanvasGroup; the one added here does not block raycasts, so
        // clicks pass through while it fades.
        if(tweenType == TT.Alpha && cg == null)
        {
            cg = target.AddComponent<CanvasGroup>();
            cg.blocksRaycasts = false;
            cg.interactable = true;
        }
    }

    void Start()
    {
        if (playOnSart)
            Play();
    }

    public void Play()
    {
        switch (tweenType)
        {
            case TT.Move:
                // Runs from the current anchoredPosition to offset, for example from (0, 200) to
                // (0, 0) over duration seconds after delay.
                LeanTween.value(target, MoveObject, new Vector3(rt.anchoredPosition.x, rt.anchoredPosition.y, 0), new Vector3(offset.x, offset.y, 0), duration).setDelay(delay).setOnComplete(Complete);
                break;
            case TT.Alpha:
                // Starts from the CanvasGroup's current alpha, so a tween stopped part way
                // continues from where it stopped.
                LeanTween.value(target, AlphaObject, cg.alpha, endValue, duration).setDelay(delay).setOnComplete(Complete);
                break;
        }
    }

    void Complete()
    {
        if(onComplete != null)
        {
            // The message is sent to the target, whose components can react by method name; having
            // no receiver is allowed.
            target.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
        }
        if (disableOnComplete)
            target.SetActive(false);
    }

    public void Stop()
    {
        // Cancels every LeanTween on the target, including tweens started by other UITween
        // components that share it.
        LeanTween.cancel(target);
    }

    void AlphaObject(float alpha)
    {
        cg.alpha = alpha;
    }

    void MoveObject(Vector3 pos)
    {
        rt.anchoredPosition = new Vector2(pos.x, pos.y);
    }
}
