/// <summary>
/// One row of the "IPConfig" table; the fields are filled by IPConfigTable in column order.
/// </summary>
public class IPConfigConfig
{
    public string Platform;
    public string PID;
    public string IP;
    public int Port;
    public string FacebookFanPage;
    public string FBShareLink;
    public string FBSharePicLink;

    public IPConfigConfig()
    {
    }
}
