using UnityEngine;

/// <summary>
/// The main scene's screen, shown once the role has entered the game; the game reaches it through
/// GlobalMG. Shown, it tells the systems that the main landscape is the
/// panel on screen. The landscape scrolls sideways (the window moves), dragged by its box.
/// </summary>
public class MainSceneUiScript : MonoBehaviour
{
    private const float ScrollSeconds = 0.5f;

    /// <summary>The box a drag scrolls the landscape by.</summary>
    public BoxCollider m_SceneBox;

    void Awake()
    {
        Singleton<GlobalMG>.Ins.m_MainScene = this;
    }

    void OnEnable()
    {
        EventMG.SysEvent.PostEvent(SysEventType.UISys_EnableUI, PanelType.MainLandScape, null, EventHandleType.InUpdate);
    }

    /// <summary>Scrolls the landscape to x, then calls back.</summary>
    public void SetMainSceneLocalPosition(float x, UITweener.OnFinished callback)
    {
        Vector3 pos = transform.localPosition;
        pos.x = x;
        TweenPosition.Begin(gameObject, ScrollSeconds, pos).onFinished = callback;
    }

    /// <summary>Whether a drag on the box scrolls the landscape (the box takes presses only then).</summary>
    public void SetMainSceneBoxCanDrag(bool canDrag)
    {
        m_SceneBox.enabled = canDrag;
    }
}
