/// <summary>
/// The main tutorial's data.
/// </summary>
public class MainGuideData
{
}
