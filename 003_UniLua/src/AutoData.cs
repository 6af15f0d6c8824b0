using Protocol.Member;
using Net;
using Protocol;


/// <summary>
/// Value holder that calls its handlers on every set. The value is read back through the implicit
/// conversion to T.
/// </summary>
public class AutoData<T>
{
	public delegate void DataHandler(T _Ins);

	/// <summary>
	/// 实例
	/// </summary>
	private T m_Ins;
	/// <summary>
	/// 方法
	/// </summary>
	private DataHandler m_Func;
	
	public T Ins
	{
		set
		{
			m_Ins = value;
			
			// With no handler added, or after ClearFunc, the value is only kept.
			if (m_Func != null)
				m_Func(value);
		}
	}
	
	/// <summary>
	/// 添加方法
	/// </summary>
	public void AddFunc(DataHandler _Func)
	{
		m_Func += _Func;
	}
	
	/// <summary>
	/// 删除方法
	/// </summary>
	public void DeleteFunc(DataHandler _Func)
	{
		m_Func -= _Func;
	}
	
	/// <summary>
	/// 清除方法
	/// </summary>
	public void ClearFunc()
	{
		m_Func = null;
	}
	
	/// <summary>
	/// Converting a null AutoData throws NullReferenceException.
	/// </summary>
	public static implicit operator T(AutoData<T> _Value)
	{
		return _Value.m_Ins;
	}
}
