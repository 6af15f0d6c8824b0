using UnityEngine;

/// <summary>
/// Helpers for the actors of a level.
/// </summary>
public static class ActorUtility
{
    /// <summary>
    /// Hangs the effect on the actor so that it follows it (follow 1), where it was put in the
    /// world; else leaves it where it is.
    /// </summary>
    public static void AdjustEffectPos(GameObject effect, GameObject actor, int follow)
    {
        if (follow != 1)
            return;
        Vector3 position = effect.transform.position;
        effect.transform.parent = actor.transform;
        effect.transform.position = position;
    }
}
