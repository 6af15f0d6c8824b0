using UnityEngine;

/// <summary>
/// The tutorial's message box: a text beside the guide's figure, turned by the angle given.
/// </summary>
public class TutoMsg : MonoBehaviour
{
    public UILabel m_Text;
    public Transform m_Npc;

    public void SetAngle(int _Angle)
    {
        m_Npc.localRotation = Quaternion.Euler(0f, 0f, _Angle);
    }

    public void SetText(string _Text)
    {
        m_Text.text = _Text;
    }
}
