/// <summary>
/// The newbie training camp's data.
/// </summary>
public class NewbieTrainingLogicData
{
}
