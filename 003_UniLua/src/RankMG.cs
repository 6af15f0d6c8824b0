/*
 * Sends ranking requests to the main server; both use CP_LOAD_RANKING and differ only in
 * requesttype, 1 for MY and 2 for ALL.
 */
using UnityEngine;
using Net;
using Cmd;
using Protocol;
using Protocol.Some;
using UI;

public class RankMG : Singleton<RankMG> {
	private enum RankType {
		MY = 1, // 自己所在帮派的排行榜
		ALL = 2  // 全部排行榜
	}
	
	public RankMG() {
	}
	
	public void sendRequestForMyselfRank() {
		Ranking_Request data = new Ranking_Request();
		data.requesttype = (int)RankType.MY;
		
		BaseMonoMG<NetMG>.Ins.SendToMainSrv<object>(NetProtocol.CP_LOAD_RANKING, data);
	}
	
	public void sendRequestForAllRank() {
		Ranking_Request data = new Ranking_Request();
		data.requesttype = (int)RankType.ALL;
		
		BaseMonoMG<NetMG>.Ins.SendToMainSrv<object>(NetProtocol.CP_LOAD_RANKING, data);
	}
}
