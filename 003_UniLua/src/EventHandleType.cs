/// <summary>
/// When a posted event reaches its functions: at once, or in the next frame's update.
/// </summary>
public enum EventHandleType
{
    Immediately,
    InUpdate,
}
