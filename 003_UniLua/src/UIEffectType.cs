/// <summary>
/// How a window comes and goes. Any effect but None also plays the button sound.
/// </summary>
public enum UIEffectType
{
    None,
    /// <summary>Fades in as it pops out.</summary>
    PopOut,
    /// <summary>Goes as it switches out.</summary>
    SwitchOut,
    /// <summary>Comes as it switches in.</summary>
    SwitchIn,
}
