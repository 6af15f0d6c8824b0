/// <summary>
/// An order paid through the platform that the game server has not yet confirmed.
/// </summary>
public class UncheckOrderData
{
    public int iProdPrice;
    public string strOrderId;
    public string strProdDesc;
}
