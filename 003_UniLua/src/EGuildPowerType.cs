/// <summary>
/// A member's post in the guild (the guildpost the server gives) and the powers a post holds: the
/// chairman holds every power, the vice chairman the approval of applications, a plain member none.
/// </summary>
public enum EGuildPowerType
{
    Normal = 0,
    Chairman = 1,
    ViceChairman = 2,
    MemberApproval = 100,
}
