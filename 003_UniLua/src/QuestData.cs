/// <summary>
/// One quest.
/// </summary>
public class QuestData
{
}
