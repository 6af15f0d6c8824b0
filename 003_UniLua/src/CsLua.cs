using System.Collections.Generic;

/// <summary>
/// The game's Lua scripts, kept as text by name (the Lua machine that runs them is not among these
/// files); a fight's script is read before the fight, so none is read during it.
/// </summary>
public static class CsLua
{
    private const string CombatScript = "Lua/Combat";

    public static readonly Dictionary<string, string> s_Scripts = new Dictionary<string, string>();

    public static void PreloadLuaScript()
    {
        if (!s_Scripts.ContainsKey(CombatScript))
            s_Scripts.Add(CombatScript, Singleton<InputOutputMG>.Ins.LoadText(CombatScript));
    }
}
