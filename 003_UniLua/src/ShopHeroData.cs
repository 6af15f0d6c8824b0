/// <summary>
/// A hero on sale in the hero shop.
/// </summary>
public class ShopHeroData
{
}
