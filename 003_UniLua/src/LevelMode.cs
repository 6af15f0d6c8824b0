/// <summary>
/// The kind of level being played; it chooses the level's logics and its preload.
/// </summary>
public enum LevelMode
{
    Normal,
    Arcade,
    Challenge,
    FriendChallange,
    GiantChallenge,
    GoblinChallenge,
    GuildBoss,
    WorldBoss,
    Yuanzheng,
}
