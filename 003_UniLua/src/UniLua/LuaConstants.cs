/*
 * Holds the two negative reference constants: LUA_NOREF is -2 and LUA_REFNIL is -1.
 */
namespace UniLua
{
    public static class LuaConstants
    {
        public const int LUA_NOREF = -2;
        public const int LUA_REFNIL = -1;
    }
}
