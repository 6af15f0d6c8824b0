/// <summary>
/// One row of the "Mail" table; the fields are filled by MailTable in column order.
/// </summary>
public class MailConfig
{
    public int ID;
    public int Type;

    public MailConfig()
    {
    }
}
