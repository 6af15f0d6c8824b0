using UnityEngine;

using ProtoBuf;
using Net;

/// <summary>
/// be the mainmonomg of many kinds of objects in a scene
/// </summary>
/// the monomg may be the combatMG and storylineMG ....
/// 
public class iCombatMG : iCombatInstance {

    /// <summary>
    /// Throws NullReferenceException when no object has that name, and returns null when the object
    /// has no iCombatMG.
    /// </summary>
    public static iCombatMG getFromScene(string name)
    {
        GameObject go = GameObject.Find(name);
        return go.GetComponent<iCombatMG>();
    }

    /// <summary>
    /// The defaults do nothing: Initialize succeeds, CreateInstance returns null and
    /// DestroyInstance is a no-op. Subclasses override them.
    /// </summary>
    public virtual bool Initialize(object data = null)
    {
        return true;
    }
    public virtual iCombatInstance CreateInstance(object data = null)
    {
        return null;
    }
    public virtual void DestroyInstance(iCombatInstance go)
    {
    }
}
