/// <summary>The state of a reward: taken, ready to take, or not reached yet.</summary>
public enum RewardState
{
    HasReceive,
    CanReceive,
    CannotReceive,
}
