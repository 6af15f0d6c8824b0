/// <summary>
/// What a combat object is: an actor (a hero or a monster), a major one (a hero of a side), or a
/// buff an actor laid on the scene.
/// </summary>
public struct ActorMark
{
    public const int Actor = 1;
    public const int Major = 2;
    public const int SceneBuff = 4;

    public int m_Flags;

    public ActorMark(int flags)
    {
        m_Flags = flags;
    }

    public bool IsActor()
    {
        return (m_Flags & Actor) != 0;
    }

    public bool IsMajor()
    {
        return (m_Flags & Major) != 0;
    }

    public bool IsSceneBuff()
    {
        return (m_Flags & SceneBuff) != 0;
    }
}
