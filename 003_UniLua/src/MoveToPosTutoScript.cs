using UnityEngine;

/// <summary>
/// The first level's drag prompt: it moves from one combat object to another over m_Duration
/// seconds, again and again, until it is destroyed.
/// </summary>
public class MoveToPosTutoScript : MonoBehaviour
{
    public float m_Duration = 1f;

    private Transform m_From;
    private Transform m_To;
    private float m_Time;

    /// <summary>From the object of one uid to the object of the other.</summary>
    public void ShowDisplay(int _FromUin, int _TargetUin)
    {
        m_From = CombatSystem.Ins.getInstanceFromUid(_FromUin).transform;
        m_To = CombatSystem.Ins.getInstanceFromUid(_TargetUin).transform;
        transform.position = m_From.position;
    }

    void Update()
    {
        if (m_From == null || m_To == null)
            return;
        m_Time = (m_Time + Time.deltaTime) % m_Duration;
        transform.position = Vector3.Lerp(m_From.position, m_To.position, m_Time / m_Duration);
    }
}
