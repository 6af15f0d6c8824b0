// Stand-in of NGUI 2.x UICheckbox: a click toggles it; checkboxes of one radio root are a group,
// where checking one unchecks the others and a checked one stays checked on its own click. Each
// change sends its function name ("OnActivate" unless set) with the state to the event receiver
// (its own object when none is set); Start sends the starting state.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
    public GameObject eventReceiver;
    public string functionName = "OnActivate";
    public bool startsChecked = true;
    public Transform radioButtonRoot;

    private bool mChecked = true;
    private bool mStarted;

    public bool isChecked
    {
        get { return mChecked; }
        set { if (radioButtonRoot == null || value || !mStarted) Set(value); }
    }

    void Start()
    {
        if (eventReceiver == null)
            eventReceiver = gameObject;
        mChecked = !startsChecked;
        mStarted = true;
        Set(startsChecked);
    }

    void OnClick()
    {
        if (enabled)
            isChecked = !isChecked;
    }

    private void Set(bool state)
    {
        if (!mStarted)
        {
            mChecked = startsChecked = state;
        }
        else if (mChecked != state)
        {
            if (radioButtonRoot != null && state)
                foreach (UICheckbox other in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
                    if (other != this && other.radioButtonRoot == radioButtonRoot)
                        other.Set(false);
            mChecked = state;
            if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
                eventReceiver.SendMessage(functionName, mChecked, SendMessageOptions.DontRequireReceiver);
        }
    }
}
