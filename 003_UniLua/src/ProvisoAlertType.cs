/// <summary>The condition an alert waits for before it shows; none shows it at once.</summary>
public enum ProvisoAlertType
{
    kProvisoNoneAlert,
}
