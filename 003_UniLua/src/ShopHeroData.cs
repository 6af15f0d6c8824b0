/// <summary>
/// A hero on sale in the hero shop.
/// </summary>
public class ShopHeroData
{
    /// <summary>Its row of the HeroShop table.</summary>
    public HeroShopConfig heroShopConfig;
}
