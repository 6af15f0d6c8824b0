using System.Collections.Generic;

/// <summary>
/// The ranking screen's data: each ranking's rows and the player's own row, by ranking type.
/// </summary>
public class RankingUiData
{
    public Dictionary<int, List<Cmd.AllRankingData>> mRankList = new Dictionary<int, List<Cmd.AllRankingData>>();
    public Dictionary<int, Cmd.AllRankingData> MyselfRankList = new Dictionary<int, Cmd.AllRankingData>();
}
