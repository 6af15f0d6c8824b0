/// <summary>
/// The player's resources and items, read from the player's data for the panels.
/// </summary>
public class PlayDataController
{
}
