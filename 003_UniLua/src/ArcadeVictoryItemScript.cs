using UnityEngine;

/// <summary>
/// A figure of the arcade victory panel: the icon of its kind and its number, which counts up from
/// 0 over a second once displayed. The right-hand item tells the panel when its figure is shown.
/// </summary>
public class ArcadeVictoryItemScript : MonoBehaviour
{
    public UISprite Icon;
    public UILabel NumLabel;
    /// <summary>Whether it is the panel's right-hand item.</summary>
    public bool isRight;

    private int m_Value;
    private float m_Elapsed = -1f;

    public void UpdateInformation(TypeArcadeIcon type, int value)
    {
        Icon.spriteName = type.ToString();
        m_Value = value;
        NumLabel.text = "0";
    }

    public void DisplayAnimation()
    {
        m_Elapsed = 0f;
    }

    void Update()
    {
        if (m_Elapsed < 0f)
            return;
        m_Elapsed += Time.deltaTime;
        float t = Mathf.Clamp01(m_Elapsed);
        NumLabel.text = ((int)(m_Value * t)).ToString();
        if (t < 1f)
            return;
        m_Elapsed = -1f;
        if (isRight)
            Singleton<NotificationMG>.Ins.Broadcast(AllEvent.ArcadeVictory_Right_Displayed);
    }
}
