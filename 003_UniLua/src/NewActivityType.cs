/// <summary>
/// How an activity is shown (its show type): in a panel of its own, or as rows of its kind.
/// </summary>
public enum NewActivityType
{
    RechargePackage = 1,
    NewServerReward = 2,
    Rank = 3,
    Exchange = 4,
    Q_A = 5,
}
