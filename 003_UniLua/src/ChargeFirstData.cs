/// <summary>
/// One first-charge offer.
/// </summary>
public class ChargeFirstData
{
    public int ID;
    public string Price;
    public string GoldNumber;
}
