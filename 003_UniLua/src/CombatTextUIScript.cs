using UnityEngine;

/// <summary>
/// A floating text: it pops up, and when the pop-up ends it is shown a while and leaves
/// (OnFinishedPopup, then OnFinishShowed, then willDestroy).
/// </summary>
public class CombatTextUIScript : MonoBehaviour
{
    public UILabel textlabel;

    protected CombatTextType _CombatTextType = CombatTextType.Attack;

    protected virtual void Start()
    {
        TweenAlpha.Begin(gameObject, 0.2f, 0, 1).onFinished = OnFinishedPopup;
    }

    public virtual void OnFinishedPopup(UITweener uit)
    {
        OnFinishShowed(uit);
    }

    public void OnFinishShowed(UITweener uit)
    {
        willDestroy();
    }

    public virtual void willDestroy()
    {
        Destroy(gameObject);
    }
}
