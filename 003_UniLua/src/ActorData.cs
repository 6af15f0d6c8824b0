/// <summary>
/// A hero as it fights: built from its role.
/// </summary>
public class ActorData
{
    public RoleData m_RoleData;
    public bool isDead;

    public ActorData(RoleData role)
    {
        m_RoleData = role;
    }
}
