/// <summary>
/// Sizes and limits the UI shares.
/// </summary>
public static class UIGlobalData
{
    /// <summary>The most stars a hero shows.</summary>
    public const int ms_iHeroStarMaxNum = 5;
    /// <summary>The size of a star on a hero's icon.</summary>
    public const float ms_fHeroPanelIconStarSize = 20f;
}
