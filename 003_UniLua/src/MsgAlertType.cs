/// <summary>Where an alert stands: a plain one, or a second alert over a first dialog.</summary>
public enum MsgAlertType
{
    kNone,
    kMsgSecondAlert,
}
