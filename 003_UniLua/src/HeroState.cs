/// <summary>Whose hero a slot shows, for its HP: the player's or the opponent's.</summary>
public enum HeroState
{
    My,
    Enemy,
}
