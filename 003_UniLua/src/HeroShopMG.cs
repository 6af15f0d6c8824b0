using System.Collections.Generic;

/// <summary>
/// The hero shop: a hero on sale for each row of the HeroShop table.
/// </summary>
public class HeroShopMG : Singleton<HeroShopMG>
{
    public List<ShopHeroData> shopHerosList = new List<ShopHeroData>();

    public HeroShopMG()
    {
        foreach (HeroShopConfig config in Singleton<ConfigMG>.Ins.m_HeroShopTable.GetConfig().Values)
            shopHerosList.Add(new ShopHeroData { heroShopConfig = config });
    }

    /// <summary>The shop's hero of that ActorCommon id, or null.</summary>
    public ShopHeroData GetShopHeroDataByHeroId(int heroId)
    {
        return shopHerosList.Find(shop => shop.heroShopConfig.ActorHeroID == heroId);
    }
}
