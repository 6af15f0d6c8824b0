using UnityEngine;

/// <summary>
/// QidaoConfig Configuration Class
/// </summary>
public class QidaoConfig
{
	/// <summary>
	/// Row data for one prayer entry. The VIP cost and remark fields run from tier 1 to 10,
	/// matching the ten VIP drop columns in QidaoAllConfig.
	/// </summary>
	public int ID;
	/// <summary>
	/// 起道名称key
	/// </summary>
	public string NameKey;
	/// <summary>
	/// 起道图集名称
	/// </summary>
	public string IconAtlas;
	/// <summary>
	/// 起道icon名称
	/// </summary>
	public string IconName;
	/// <summary>
	/// 0:总属性,1:攻击属性,2伤害属性,3治疗属性
	/// </summary>
	public int SubType;
	/// <summary>
	/// 特效挂点(特效挂点，格式为"挂点A|挂点B|挂点C")
	/// </summary>
	public string Effect;
	/// <summary>
	/// 开启vip等级
	/// </summary>
	public int UlockVip;
	/// <summary>
	/// 免费CD时间
	/// </summary>
	public int FreeCd;
	/// <summary>
	/// 需要道具
	/// </summary>
	public int QidaoNeedItem;
	/// <summary>
	/// 起道消耗道具数量
	/// </summary>
	public int QidaoItemNum;
	/// <summary>
	/// 免费起道第一次掉落
	/// </summary>
	public int FreeItemDropFirst;
	/// <summary>
	/// 付费起道第一次掉落
	/// </summary>
	public int ItemDropFirst;
	/// <summary>
	/// 免费起道第二次掉落
	/// </summary>
	public int FreeItemDrop;
	/// <summary>
	/// 付费起道第二次掉落
	/// </summary>
	public int ItemDrop;
	/// <summary>
	/// 起道说明
	/// </summary>
	public string Remark;
	/// <summary>
	/// 档位1的上限
	/// </summary>
	public int DropMaxNum1;
	/// <summary>
	/// 档位1额外掉落
	/// </summary>
	public int ItemDrop1;
	/// <summary>
	/// 档位1描述
	/// </summary>
	public string Remark1;
	/// <summary>
	/// 档位2的上限
	/// </summary>
	public int DropMaxNum2;
	/// <summary>
	/// 档位2额外掉落
	/// </summary>
	public int ItemDrop2;
	/// <summary>
	/// 档位2描述
	/// </summary>
	public string Remark2;
	/// <summary>
	/// 档位3的上限
	/// </summary>
	public int DropMaxNum3;
	/// <summary>
	/// 档位3额外掉落
	/// </summary>
	public int ItemDrop3;
	/// <summary>
	/// 档位3描述
	/// </summary>
	public string Remark3;
	/// <summary>
	/// 每档的次数（天数）
	/// </summary>
	public int DayTimeLimit;
	/// <summary>
	/// 起道展示类型1:只有个人,2:只有部落,3:部落和个人展示,4一个是个人和部落单独掉落
	/// </summary>
	public int ShowType;
	/// <summary>
	/// VIP起道消耗数量1
	/// </summary>
	public int Vip1QidaoItemNum;
	/// <summary>
	/// VIP起道消耗数量2
	/// </summary>
	public int Vip2QidaoItemNum;
	/// <summary>
	/// VIP起道消耗数量3
	/// </summary>
	public int Vip3QidaoItemNum;
	/// <summary>
	/// VIP起道消耗数量4
	/// </summary>
	public int Vip4QidaoItemNum;
	/// <summary>
	/// VIP起道消耗数量5
	/// </summary>
	public int Vip5QidaoItemNum;
	/// <summary>
	/// VIP起道消耗数量6
	/// </summary>
	public int Vip6QidaoItemNum;
	/// <summary>
	/// VIP起道消耗数量7
	/// </summary>
	public int Vip7QidaoItemNum;
	/// <summary>
	/// VIP起道消耗数量8
	/// </summary>
	public int Vip8QidaoItemNum;
	/// <summary>
	/// VIP起道消耗数量9
	/// </summary>
	public int Vip9QidaoItemNum;
	/// <summary>
	/// VIP起道消耗数量10
	/// </summary>
	public int Vip10QidaoItemNum;
	/// <summary>
	/// VIP起道说明1
	/// </summary>
	public string Vip1Remark;
	/// <summary>
	/// VIP起道说明2
	/// </summary>
	public string Vip2Remark;
	/// <summary>
	/// VIP起道说明3
	/// </summary>
	public string Vip3Remark;
	/// <summary>
	/// VIP起道说明4
	/// </summary>
	public string Vip4Remark;
	/// <summary>
	/// VIP起道说明5
	/// </summary>
	public string Vip5Remark;
	/// <summary>
	/// VIP起道说明6
	/// </summary>
	public string Vip6Remark;
	/// <summary>
	/// VIP起道说明7
	/// </summary>
	public string Vip7Remark;
	/// <summary>
	/// VIP起道说明8
	/// </summary>
	public string Vip8Remark;
	/// <summary>
	/// VIP起道说明9
	/// </summary>
	public string Vip9Remark;
	/// <summary>
	/// VIP起道说明10
	/// </summary>
	public string Vip10Remark;
}
