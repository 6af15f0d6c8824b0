/// <summary>
/// One row of the "InviteFriend" table; the fields are filled by InviteFriendTable in column order.
/// </summary>
public class InviteFriendConfig
{
    public int ID;
    public int ConditionType;
    public int ConditionNum;
    public int PlayerNum;
    public string RewardDesc;
    public int RewardItemID1;
    public int RewardItemNum1;
    public int RewardItemID2;
    public int RewardItemNum2;
    public int RewardItemID3;
    public int RewardItemNum3;
    public int RewardItemID4;
    public int RewardItemNum4;

    public InviteFriendConfig()
    {
    }
}
