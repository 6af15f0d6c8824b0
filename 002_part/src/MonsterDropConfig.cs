/// <summary>
/// One MonsterDrop row. ID, ItemType, TriggerType and ItemEffect are parsed ints; the other five
/// fields keep raw cell text.
/// </summary>
public class MonsterDropConfig
{
    public int ID;
    public int ItemType;
    public string ItemIconAtlas;
    public string ItemIconName;
    public string ItemName;
    public string ItemDesc;
    public string ItemRange;
    public int TriggerType;
    public int ItemEffect;

    public MonsterDropConfig()
    {
    }
}
