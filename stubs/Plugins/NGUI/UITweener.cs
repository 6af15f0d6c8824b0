// Stand-in of NGUI 2.x tweens: a tween runs over the frames of the player loop after its delay,
// sets the value at each step, and calls onFinished at the end. TweenAlpha.Begin and
// TweenPosition.Begin with a start and an end value are the game's own additions.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public delegate void OnFinished(UITweener tween);

    public OnFinished onFinished;
    public float delay;
    public float duration = 1f;

    private float mElapsed;

    /// <summary>Sets the value at this point of the tween, 0 to 1.</summary>
    protected abstract void OnUpdate(float factor);

    void Update()
    {
        mElapsed += Time.deltaTime;
        float t = mElapsed - delay;
        if (t < 0f)
            return;
        float factor = duration > 0f ? Mathf.Clamp01(t / duration) : 1f;
        OnUpdate(factor);
        if (factor >= 1f)
        {
            enabled = false;
            if (onFinished != null)
                onFinished(this);
        }
    }

    /// <summary>The object's tween of this kind, restarted.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>();
        if (tween == null)
            tween = go.AddComponent<T>();
        tween.duration = duration;
        tween.delay = 0f;
        tween.mElapsed = 0f;
        tween.onFinished = null;
        tween.enabled = true;
        return tween;
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    /// <summary>Sets the alpha of the widgets on the object.</summary>
    private void SetAlpha(float value) { foreach (UIWidget w in GetComponents<UIWidget>()) w.alpha = value; }

    protected override void OnUpdate(float factor) { SetAlpha(Mathf.Lerp(from, to, factor)); }

    public static TweenAlpha Begin(GameObject go, float duration, float from, float to)
    {
        TweenAlpha tween = Begin<TweenAlpha>(go, duration);
        tween.from = from;
        tween.to = to;
        tween.SetAlpha(from);
        return tween;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        return Begin(go, duration, go.transform.localPosition, pos);
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 from, Vector3 to)
    {
        TweenPosition tween = Begin<TweenPosition>(go, duration);
        tween.from = from;
        tween.to = to;
        go.transform.localPosition = from;
        return tween;
    }
}
