using UnityEngine;

/// <summary>
/// The main scene's activity button: its red point shows while an activity's reward waits to be
/// claimed.
/// </summary>
public class MainActivityUiLogic : MonoBehaviour
{
    public static MainActivityUiLogic s_Instance;

    public GameObject redPoint;

    void Awake()
    {
        s_Instance = this;
        redPoint.SetActive(false);
    }

    /// <summary>Shows the red point when some activity is done and not claimed.</summary>
    public void setBtnNoticeRedPointState()
    {
        setBtnNoticeRedPointState(Singleton<NewActivityMG>.Ins.hasCompletelyNewActivity());
    }

    public void setBtnNoticeRedPointState(bool isShow)
    {
        redPoint.SetActive(isShow);
    }
}
