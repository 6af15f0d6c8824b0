/// <summary>
/// The coliseum's records.
/// </summary>
public class ColiseumData
{
}
