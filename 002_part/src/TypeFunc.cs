/// <summary>
/// Conversions of design-table cells.
/// </summary>
public static class TypeFunc
{
    /// <summary>
    /// The int in the cell; text that is not an int throws, so the table logs the row.
    /// </summary>
    public static int GetIntFromString(string value)
    {
        return int.Parse(value);
    }
}
