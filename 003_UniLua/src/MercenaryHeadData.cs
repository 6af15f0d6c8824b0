/// <summary>
/// One hero portrait of the portrait list.
/// </summary>
public class MercenaryHeadData
{
}
