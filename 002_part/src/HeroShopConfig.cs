/// <summary>
/// One row of the "HeroShop" table; the fields are filled by HeroShopTable in column order.
/// </summary>
public class HeroShopConfig
{
    public int ID;
    /// <summary>The ActorCommon id of the hero.</summary>
    public int ActorHeroID;

    public HeroShopConfig()
    {
    }
}
