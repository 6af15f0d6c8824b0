/// <summary>
/// The player's VIP privileges, from the VIP level and the Vip table.
/// </summary>
public class VIPController
{
}
