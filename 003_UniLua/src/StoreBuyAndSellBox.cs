using UnityEngine;

/// <summary>
/// The shops' box for buying and selling an item: the item set to buy, and how many at most, which
/// the shop shows when it opens.
/// </summary>
public class StoreBuyAndSellBox : MonoBehaviour
{
    public int m_BuyItemId;
    public int m_BuyNum;

    /// <summary>Sets the item to buy, and how many at most.</summary>
    public void SetBuyItem(int itemId, int num)
    {
        m_BuyItemId = itemId;
        m_BuyNum = num;
    }
}
