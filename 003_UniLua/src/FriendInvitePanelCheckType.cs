/// <summary>The invite panel's tabs, each shown by its checkbox.</summary>
public enum FriendInvitePanelCheckType
{
    None,
    Invite,
    HasInvite,
    InviteReward,
    InputInvitationCode,
}
