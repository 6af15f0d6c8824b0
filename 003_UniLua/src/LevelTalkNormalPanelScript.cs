/*
 * A dialog panel that shows localized text, fades its alpha from 0.3 to 1 over 0.5 seconds, and
 * destroys itself 2 seconds after the fade. It is destroyed earlier if Dialog_Finish arrives
 * carrying its own dialgid. Both paths remove the Dialog_Finish listener before destroying, so no
 * handler is left on a destroyed object.
 */
using UnityEngine;
using Holoville.HOTween;

public class LevelTalkNormalPanelScript : MonoBehaviour {
    public GameObject goSprite;
    public int dialgid;
    public UILabel talkText;
    public LabelLargenSpriteScript LabelEnlarge;
    public void OnFinishShow()
    {
        Invoke("_hide", 2);

    }
    public void display()
    {
        Singleton<NotificationMG>.Ins.AddListener<int>(AllEvent.Dialog_Finish, _shouldHide);
        UIPanel panel = GetComponent<UIPanel>();
        panel.alpha = 0.3f;
        HOTween.To(panel, 0.5f, new TweenParms().Prop("alpha",1).OnComplete(OnFinishShow));
    }

    void _shouldHide(int dialogid)
    {
        // Finish events for other dialog ids are ignored and leave the panel showing.
        if (dialogid == this.dialgid)
        {
            Singleton<NotificationMG>.Ins.RemoveListener<int>(AllEvent.Dialog_Finish, _shouldHide);
            Destroy(gameObject);
        }
          
    }
    void _hide()
    {
        Singleton<NotificationMG>.Ins.RemoveListener<int>(AllEvent.Dialog_Finish, _shouldHide);
        Destroy(gameObject);
    }
    public void showText(string text)
    {
        // The argument is a localization key, not display text.
        talkText.text = Localization.instance.Get(text);
        this.LabelEnlarge.Enlarge();
        display();
    }
}
