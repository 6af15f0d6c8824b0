/// <summary>
/// The maze's data.
/// </summary>
public class BraveMazeData
{
}
