/// <summary>
/// One row of the "Mercenary" table (the systems that open as the player's team grows).
/// </summary>
public class MercenaryConfig
{
}
