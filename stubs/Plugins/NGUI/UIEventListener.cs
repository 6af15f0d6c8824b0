// Stand-in of NGUI 2.x UIEventListener and UICamera. UICamera.Click delivers a click the way the
// UI camera does: the ray through the object's centre hits the nearest enabled collider (lowest
// z); the object gets OnPress(true), OnPress(false) and OnClick only when that collider is its own.
// A click selects its object: the object selected before gets OnSelect(false), the new one
// OnSelect(true).
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick;
    public BoolDelegate onPress;

    void OnClick() { if (onClick != null) onClick(gameObject); }

    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
            listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

public static class UICamera
{
    /// <summary>The object the last click selected.</summary>
    public static GameObject selectedObject { get; private set; }

    /// <summary>Clicks the object; false when it is inactive, has no enabled collider, or something nearer covers it.</summary>
    public static bool Click(GameObject target)
    {
        if (target == null || !target.activeInHierarchy)
            return false;
        BoxCollider own = target.GetComponent<BoxCollider>();
        if (own == null || !own.enabled)
            return false;
        Vector3 point = target.transform.TransformPoint(own.center);
        float ownZ = point.z;
        foreach (GameObject root in PlayerLoop.Roots())
        {
            foreach (BoxCollider other in root.GetComponentsInChildren<BoxCollider>())
            {
                if (other == own || !other.enabled || !Covers(other, point))
                    continue;
                if (other.transform.TransformPoint(other.center).z < ownZ - 0.001f)
                    return false;
            }
        }
        target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        if (selectedObject != target)
        {
            if (selectedObject != null)
                selectedObject.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
            selectedObject = target;
            target.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
        }
        target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        return true;
    }

    private static bool Covers(BoxCollider box, Vector3 point)
    {
        Vector3 local = box.transform.InverseTransformPoint(point) - box.center;
        return Mathf.Abs(local.x) <= box.size.x / 2 + 0.001f && Mathf.Abs(local.y) <= box.size.y / 2 + 0.001f;
    }
}
