// Stand-in of the game's own recycled scroll list in its NGUI (UIDraggablePanelEx): a few row
// objects show a longer list of data. Row i shows the data item at the list's scroll position + i
// (the game's callback fills it); rows past the last item are hidden. Rows lie one under another,
// itemHeight apart; nothing is drawn or clipped. The host's Up and Down arrow keys drag every shown
// list a row at a time; a drag down at the end of the list calls the drag-up-top delegate (the
// next page).
using System.Collections.Generic;
using UnityEngine;

public class UIDraggablePanelEx : MonoBehaviour
{
    public delegate void ItemDataUpdate(GameObject go, int objectIndex, int dataIndex);
    public delegate void DragUpTop();

    public float itemHeight = 100f;

    /// <summary>The number of data items the rows show.</summary>
    public int ItemMaxCount;

    private readonly List<GameObject> m_Rows = new List<GameObject>();
    private ItemDataUpdate m_ItemDataUpdate;
    private DragUpTop m_DragUpTop;
    private int m_First;

    public void AddChildGameObject(GameObject row) { m_Rows.Add(row); }

    /// <summary>The row object at that place, or null.</summary>
    public GameObject GetChildObject(int index) { return index >= 0 && index < m_Rows.Count ? m_Rows[index] : null; }

    /// <summary>Forgets the row; the caller destroys it.</summary>
    public void removeChild(GameObject row) { m_Rows.Remove(row); }

    /// <summary>Forgets every row (the caller destroys them), back at the top when asked.</summary>
    public void removeAllChild(bool resetPosition = false)
    {
        m_Rows.Clear();
        if (resetPosition)
            m_First = 0;
    }

    public void SetItemDataUpdate(ItemDataUpdate callback) { m_ItemDataUpdate = callback; }

    public void SetDragUpTopDelegate(DragUpTop callback) { m_DragUpTop = callback; }

    public void setPanelClipRange(Vector4 range)
    {
        UIPanel panel = GetComponent<UIPanel>() ?? gameObject.AddComponent<UIPanel>();
        panel.clipRange = range;
    }

    /// <summary>Fills every row again from its data item, from the top when asked.</summary>
    public void UpdateAllItems(bool resetPosition = false)
    {
        if (resetPosition)
            m_First = 0;
        m_First = Mathf.Max(0, Mathf.Min(m_First, ItemMaxCount - m_Rows.Count));
        for (int i = 0; i < m_Rows.Count; i++)
        {
            GameObject row = m_Rows[i];
            if (row == null)
                continue;
            int dataIndex = m_First + i;
            row.SetActive(dataIndex < ItemMaxCount);
            row.transform.localPosition = new Vector3(0, -itemHeight * i, row.transform.localPosition.z);
            if (dataIndex < ItemMaxCount && m_ItemDataUpdate != null)
                m_ItemDataUpdate(row, i, dataIndex);
        }
    }

    /// <summary>Back to the top of the list.</summary>
    public void ResetPosition() { UpdateAllItems(true); }

    /// <summary>Scrolls so that the data item is shown.</summary>
    public void EnsureVisible(int dataIndex)
    {
        if (dataIndex < m_First)
            m_First = dataIndex;
        else if (dataIndex >= m_First + m_Rows.Count)
            m_First = dataIndex - m_Rows.Count + 1;
        UpdateAllItems();
    }

    /// <summary>Drags the list by rows (down is positive); at the end, a drag down asks for more.</summary>
    private void Drag(int rows)
    {
        int last = Mathf.Max(0, ItemMaxCount - m_Rows.Count);
        if (rows > 0 && m_First >= last)
        {
            if (m_DragUpTop != null)
                m_DragUpTop();
            return;
        }
        m_First = Mathf.Max(0, Mathf.Min(m_First + rows, last));
        UpdateAllItems();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.DownArrow))
            Drag(1);
        else if (Input.GetKeyDown(KeyCode.UpArrow))
            Drag(-1);
    }
}
