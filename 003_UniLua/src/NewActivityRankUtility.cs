/*
 * Fills ranking placeholders in activity text with the player's own rank or points for one of four
 * ranking types, read from DataCenter.mRankingData. It also reads the number after the last '|' of
 * a parameter string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NewActivityRankUtility : Singleton<NewActivityRankUtility>
{
	#region 排行榜工具类
	//排行榜额外工具


	//my ranking num
	public string replaceStr(string str)
	{


		#region 替换排名和销量值
		// Only the first placeholder found, in this checking order, is replaced, with every
		// occurrence of it. Type indexes are gold 0, consume 1, fight 2 and level 3. A rank of 0
		// is shown as fixed not-ranked text instead of a number.
		if (str.Contains("{GoldRank}")){
			int num = getMyRankDataByType(0).ranking;
			if (num == 0){
				str = str.Replace("{GoldRank}", "未上榜");
			}else {
				str = str.Replace("{GoldRank}", num.ToString());
			}
		}else if(str.Contains("{ConsumeRank}")){
			int num = getMyRankDataByType(1).ranking;
			if (num == 0){
				str = str.Replace("{ConsumeRank}", "未上榜");
			}else {
				str = str.Replace("{ConsumeRank}", num.ToString());
			}
		}else if(str.Contains("{FightRank}")){
			int num = getMyRankDataByType(2).ranking;
			if (num == 0){
				str = str.Replace("{FightRank}", "未上榜");
			}else {
				str = str.Replace("{FightRank}", num.ToString());
			}
		}else if(str.Contains("{LevelRank}")){
			int num = getMyRankDataByType(3).ranking;
			if (num == 0){
				str = str.Replace("{LevelRank}", "未上榜");
			}else {
				str = str.Replace("{LevelRank}", num.ToString());
			}
		}else if(str.Contains("{GoldRankPoint}")){
			int num = getMyRankDataByType(0).num;
			str = str.Replace("{GoldRankPoint}", num.ToString());
		} else if(str.Contains("{ConsumeRankPoint}")){
			int num = getMyRankDataByType(1).num;
			str = str.Replace("{ConsumeRankPoint}", num.ToString());
		}else if(str.Contains("{FightRankPoint}")){
			int num = getMyRankDataByType(2).num;
			str = str.Replace("{FightRankPoint}", num.ToString());
		}else if(str.Contains("{LevelRankPoint}")){
			int num = getMyRankDataByType(3).num;
			str = str.Replace("{LevelRankPoint}", num.ToString());
		}
		#endregion
		return str;
	}

	//得到参数的正式值，a|b 返回b 尽量不要使用参数的形式了，会有奇葩问题的
	public int splitStrGetNums( string str)
	{
		// For example, "a|12" gives 12. With no '|' present, LastIndexOf returns -1 and the whole
		// string is parsed. Text that is not a number gives 0.
		int star = str.LastIndexOf("|"); //从后导找起  
		string value = str.Substring(star + 1);  //区字符串
		int nums;
		if (!int.TryParse(value, out nums)) { return 0; }
		return nums;
	}

	//返回指定排行榜数据
	public List<Cmd.AllRankingData> getRankingDataByType(int type)
	{
		return Singleton<DataCenter>.Ins.mRankingData.mRankList[type];
	}
	//返回指定自己的排行榜数据
	public Cmd.AllRankingData getMyRankDataByType(int type)
	{
		return Singleton<DataCenter>.Ins.mRankingData.MyselfRankList[type];
	}

	#endregion
}
