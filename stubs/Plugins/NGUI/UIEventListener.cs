// Stand-in of NGUI 2.x UIEventListener and UICamera. UICamera.Click delivers a click the way the
// UI camera does: the ray through the object's centre hits the nearest enabled collider (lowest
// z); the object gets OnPress(true), OnPress(false) and OnClick only when that collider is its own.
// A click selects its object: the object selected before gets OnSelect(false), the new one
// OnSelect(true). Each press delivered is first handed to the game's hook, UICamera.OnPress, with
// currentTouch holding the object pressed and its place on screen (pixels from the bottom left;
// the UI's origin is the screen's centre).
using UnityEngine;

public delegate void PressFunc();

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public BoolDelegate onSelect;

    void OnClick() { if (onClick != null) onClick(gameObject); }

    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

    void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }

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
    public class MouseOrTouch
    {
        public Vector2 pos;
        public GameObject pressed;
    }

    /// <summary>The game's hook, called for each press delivered.</summary>
    public static PressFunc OnPress;

    /// <summary>The press being delivered.</summary>
    public static MouseOrTouch currentTouch = new MouseOrTouch();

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
        currentTouch = new MouseOrTouch { pressed = target, pos = new Vector2(point.x + Screen.width / 2f, point.y + Screen.height / 2f) };
        if (OnPress != null)
            OnPress();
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
