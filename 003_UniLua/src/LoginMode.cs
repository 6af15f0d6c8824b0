/// <summary>
/// How the player logged in; saved by name as the "LoginMode" login value.
/// </summary>
public enum LoginMode
{
    None,
    Visitor,
    Game,
    Facebook,
}
