/*
 * Declares the debug hook signature, which takes the state and a LuaDebug record, and the three
 * LuaEq comparison kinds.
 */
namespace UniLua
{
    public delegate void LuaHookDelegate(ILuaState lua, LuaDebug ar);

    public enum LuaEq
    {
        LUA_OPEQ,
        LUA_OPLT,
        LUA_OPLE
    }
}
