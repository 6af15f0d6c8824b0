/// <summary>The chat channel a talk goes to; none is a talk to one role.</summary>
public enum TalkLocalType
{
    Talk_Local_None,
}
