using System.Collections.Generic;

/// <summary>
/// One attribute of a hero: the values it is changed by, by their place.
/// </summary>
public class RoleAttributeData
{
    public Dictionary<int, int> _PropertiesChangeByValue = new Dictionary<int, int>();
}
