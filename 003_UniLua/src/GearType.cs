/// <summary>
/// The slots a hero's equipment goes in (an equipment's Type in the Item table); the avatar's
/// equipment is the AvatarEquipment row the hero is drawn with.
/// </summary>
public enum GearType
{
    Avatar = 8,
}
