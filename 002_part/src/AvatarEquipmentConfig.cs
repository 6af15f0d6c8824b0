/// <summary>
/// One row of the "AvatarEquipment" table; the fields are filled by AvatarEquipmentTable in column order.
/// </summary>
public class AvatarEquipmentConfig
{
    public int ID;
    /// <summary>The skeleton animation.</summary>
    public string AnimationName;
    /// <summary>Its texture atlas.</summary>
    public string ResAtalasName;

    public AvatarEquipmentConfig()
    {
    }
}
