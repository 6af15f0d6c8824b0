/// <summary>
/// One recharge item of the charge list.
/// </summary>
public class ChargeData
{
    public int ID;
    public string RechargeDesc;
    public string RechargeIconAtlas;
    public string RechargeIconName;
    public string RechargeName;
    /// <summary>
    /// The price is kept twice, as the text ShowPrice and the int RMBPrice; nothing in this class
    /// keeps the two in step.
    /// </summary>
    public string ShowPrice;
    public int RMBPrice;
    public int TokenNum;
    /// <summary>
    /// IDString is kept as text beside the int ID; neither is checked against the other.
    /// </summary>
    public string IDString;
    public string CurrencyAtlas;
    public string CurrencyIcon;
    public int PurchaseTimes;
    public int GoldNumber;
    public int MonthCardDay;
    public bool IsFirstCharge;
}
