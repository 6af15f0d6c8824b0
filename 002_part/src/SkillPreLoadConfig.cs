/// <summary>
/// One row of the "SkillPreLoad" table; the fields are filled by SkillPreLoadTable in column order.
/// </summary>
public class SkillPreLoadConfig
{
    public int ID;
    public int BindEffect1;
    public int BindEffect2;
    public int BindEffect3;
    public int FlyEffect1;
    public int FlyEffect2;

    public SkillPreLoadConfig()
    {
    }
}
