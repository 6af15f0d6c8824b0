/// <summary>
/// The cooldown of the friend challenge, in seconds, counted down each frame.
/// </summary>
public class FriendCD : BaseMonoMG<FriendCD>
{
    public float FriendChallangeCD;

    public void startCD(float seconds)
    {
        FriendChallangeCD = seconds;
    }

    void Update()
    {
        if (FriendChallangeCD > 0)
            FriendChallangeCD = System.Math.Max(0f, FriendChallangeCD - UnityEngine.Time.deltaTime);
    }
}
