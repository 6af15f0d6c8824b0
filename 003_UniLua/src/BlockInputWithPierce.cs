using UnityEngine;

/// <summary>
/// The guide's mask: it takes every press but those in its hole, m_PierceRect (the hole's centre
/// and size in the mask's own space; the zero rect leaves no hole). Four boxes lie round the hole;
/// a fifth shuts it while the guide's click lock holds.
/// </summary>
public class BlockInputWithPierce : MonoBehaviour
{
    private const float Far = 100000f;

    public Rect m_PierceRect;

    private BoxCollider[] m_Boxes;

    void Awake()
    {
        m_Boxes = new BoxCollider[5];
        for (int i = 0; i < m_Boxes.Length; i++)
        {
            GameObject box = new GameObject("Block" + i);
            box.transform.parent = transform;
            m_Boxes[i] = box.AddComponent<BoxCollider>();
        }
        Lay();
    }

    void Update()
    {
        Lay();
    }

    private void Lay()
    {
        float left = m_PierceRect.x - m_PierceRect.width / 2f;
        float right = left + m_PierceRect.width;
        float bottom = m_PierceRect.y - m_PierceRect.height / 2f;
        float top = bottom + m_PierceRect.height;
        Place(m_Boxes[0], -Far, left, -Far, Far);
        Place(m_Boxes[1], right, Far, -Far, Far);
        Place(m_Boxes[2], left, right, -Far, bottom);
        Place(m_Boxes[3], left, right, top, Far);
        Place(m_Boxes[4], left, right, bottom, top);
        m_Boxes[4].enabled = Singleton<GuideMG>.Ins.IsClickLocked;
    }

    private static void Place(BoxCollider _Box, float _Left, float _Right, float _Bottom, float _Top)
    {
        _Box.center = new Vector3((_Left + _Right) / 2f, (_Bottom + _Top) / 2f, 0f);
        _Box.size = new Vector3(_Right - _Left, _Top - _Bottom, 1f);
    }
}
