/// <summary>
/// The databases that DataBaseMG reads.
/// </summary>
public enum DatabaseType
{
    ConfigDB,
}
