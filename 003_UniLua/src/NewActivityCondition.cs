using System;
//任务的元素条件
public class NewActivityCondition
{
	//类型
	public int Type;
	//目标
	public int Target;
	//完成值
	public int FinishValue;
	//初始值
	public int initValue;
	//当前值
	public int currentValue;
}

/// <summary>
/// One reward entry: item index and quantity.
/// </summary>
public class NewActivityPrize
{
	public int ItemIdx;
	public int ItemNum;
}
