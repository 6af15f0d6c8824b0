/// <summary>
/// The account logged in.
/// </summary>
public class LoginInfo
{
    public int u_id;
    public string role_Name;
}
