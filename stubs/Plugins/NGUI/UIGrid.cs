// Stand-in of NGUI 2.x UIGrid: lays its active children out in cells, in order, in one line.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    /// <summary>Puts each active child in its cell along the line.</summary>
    public void Reposition()
    {
        int x = 0;
        foreach (Transform child in transform)
        {
            if (!child.gameObject.activeSelf)
                continue;
            float depth = child.localPosition.z;
            child.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, 0, depth)
                : new Vector3(0, -cellHeight * x, depth);
            x++;
        }
    }
}
