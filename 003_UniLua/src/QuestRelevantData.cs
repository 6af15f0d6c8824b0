/// <summary>
/// The data the quests share.
/// </summary>
public class QuestRelevantData
{
}
