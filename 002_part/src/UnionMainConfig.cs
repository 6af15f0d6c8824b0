/// <summary>
/// One row of the "UnionMain" table, a guild level (ID 380000000 + level); the fields are filled by
/// UnionMainTable in column order. UnionExp is the exp to the next level (-1 at the top level).
/// </summary>
public class UnionMainConfig
{
    public int ID;
    public int UnionExp;
    public int MaxMember;

    public UnionMainConfig()
    {
    }
}
