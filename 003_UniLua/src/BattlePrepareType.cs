/// <summary>
/// What a battle is being prepared for; it chooses whose opponent DataCenter.enemyPlayer is.
/// </summary>
public enum BattlePrepareType
{
    Challenge,
    Yuanzheng,
    Friend,
}
