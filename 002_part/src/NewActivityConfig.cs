/// <summary>
/// One NewActivity row, filled from 37 cells in field order. Title, BeginTime, EndTime, TimeShow,
/// Message, ConditionWord, BeforeText and AfterText keep raw text. The rest are parsed ints,
/// including two matching sets from EventType to CalType, suffixed 1 and 2, and four Prize and
/// Quantity pairs.
/// </summary>
public class NewActivityConfig
{
    public int ID;
    public int Server;
    public int TitleType;
    public int Repeat;
    public int Cycle;
    public int ShowType;
    public string Title;
    public string BeginTime;
    public string EndTime;
    public string TimeShow;
    public string Message;
    public string ConditionWord;
    public int EventType1;
    public int Target1;
    public int InitType1;
    public int InitValue1;
    public int FinishValue1;
    public int CompareType1;
    public int CalType1;
    public int EventType2;
    public int Target2;
    public int InitType2;
    public int InitValue2;
    public int FinishValue2;
    public int CompareType2;
    public int CalType2;
    public int JumpUI;
    public string BeforeText;
    public string AfterText;
    public int Prize1;
    public int Quantity1;
    public int Prize2;
    public int Quantity2;
    public int Prize3;
    public int Quantity3;
    public int Prize4;
    public int Quantity4;

    public NewActivityConfig()
    {
    }
}
