using UnityEngine;

/// <summary>
/// The newbie guide: holds the main guide the role is on (none once it is past its last guide, id
/// 0), and the click lock that a step sets as it starts: for a moment no press goes through the
/// hole of a guide's mask, so the press that ended a step cannot end the next.
/// </summary>
public class GuideMG : Singleton<GuideMG>
{
    private const float LockClickSeconds = 0.5f;

    private MainGuide m_MainGuide;
    private int m_Created;
    private float m_LockClickTime;

    public bool IsClickLocked { get { return Time.time < m_LockClickTime; } }

    /// <summary>Ends the guide held, if any, and starts the main guide of that id (0: none).</summary>
    public void CreateMainGuide(int _iID)
    {
        if (m_MainGuide != null)
            m_MainGuide.Release();
        m_MainGuide = null;
        if (_iID == 0)
            return;
        int created = ++m_Created;
        MainGuide guide = MainGuide.CreateMainGuide(_iID);
        // A guide that ended while it was made has already started the one after it.
        if (created == m_Created)
            m_MainGuide = guide;
    }

    /// <summary>Finishes the main guide held (the skip button's end).</summary>
    public void FinishMainGuide()
    {
        if (m_MainGuide != null)
            m_MainGuide.FinishMainGuide(null);
    }

    public void SetLockClickTime()
    {
        m_LockClickTime = Time.time + LockClickSeconds;
    }

    public void ResetLockClickTime()
    {
        m_LockClickTime = 0f;
    }
}
