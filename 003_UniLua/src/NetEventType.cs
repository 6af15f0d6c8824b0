/// <summary>
/// Events of the connection to the game server.
/// </summary>
public enum NetEventType
{
    /// <summary>The connection has been made.</summary>
    EndConnect,
}
