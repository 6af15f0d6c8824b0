/// <summary>
/// The ranking screen's data.
/// </summary>
public class RankingUiData
{
}
