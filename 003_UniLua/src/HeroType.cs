/// <summary>
/// The hero classes; each value is the class's row key in the ActorCommon table.
/// </summary>
public enum HeroType
{
    ZS = 1,
    FS = 2,
    GJS = 3,
    MS = 4,
}
