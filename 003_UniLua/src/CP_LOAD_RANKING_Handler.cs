/// <summary>
/// The reply to a ranking load: each ranking's rows and the player's own row, kept by ranking type
/// in DataCenter.mRankingData.
/// </summary>
public class CP_LOAD_RANKING_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Loading the rankings failed, error " + _usErrorcode);
            return;
        }
        Cmd.AllRankingList rankings = ProtoBuf.SerializerFunc.Deserialize<Cmd.AllRankingList>(_MsgBuffer);
        RankingUiData data = Singleton<DataCenter>.Ins.mRankingData;
        foreach (Cmd.RankingList ranking in rankings.rank_list)
        {
            data.mRankList[ranking.type] = ranking.data_list;
            if (ranking.myself != null)
                data.MyselfRankList[ranking.type] = ranking.myself;
        }
    }
}
