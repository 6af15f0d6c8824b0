/// <summary>
/// Pairs one role with the damage-plus-healing total shown for it.
/// </summary>
public class DamageData
{
    public int DamageValue;
    public RoleData Role;
}
