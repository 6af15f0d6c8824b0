// Stand-in of NGUI 2.x UIButton and UISlider. A button is enabled while its collider is, so a
// disabled button takes no click; a slider keeps its value, 0 to 1.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public bool isEnabled
    {
        get { Collider c = GetComponent<Collider>(); return c != null && c.enabled; }
        set { Collider c = GetComponent<Collider>(); if (c != null) c.enabled = value; }
    }
}

public class UISlider : MonoBehaviour
{
    public Transform foreground;

    [SerializeField] private float rawValue = 1f;

    public float sliderValue { get { return rawValue; } set { rawValue = Mathf.Clamp01(value); } }
}
