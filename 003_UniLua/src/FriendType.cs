/// <summary>The friend panel's tabs: the game's friends, or the Facebook friends who play.</summary>
public enum FriendType
{
    Game,
    Facebook,
}
