/// <summary>
/// One lazily created instance of T, reached as Singleton&lt;T&gt;.Ins or, for a class deriving from
/// Singleton&lt;T&gt;, as T.Ins.
/// </summary>
public class Singleton<T> where T : new()
{
    private static T ins;

    public static T Ins
    {
        get
        {
            if (ins == null)
                ins = new T();
            return ins;
        }
    }
}
