/*
 * Skip button that labels itself with the localized "Newbie_jump" text and forwards each click to
 * OnClickFunc when it is set.
 */
using UnityEngine;

public class TutoSkipScript : MonoBehaviour
{
	public CallbackDelegate OnClickFunc;
    public UILabel m_lblBtnText;

    void Start()
    {
        m_lblBtnText.text = Localization.instance.Get("Newbie_jump");
    }

    private void OnClick()
    {
        if (OnClickFunc != null)
        {
            OnClickFunc(null);
        }
    }
}
