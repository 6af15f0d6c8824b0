// Stand-in of the UniLua library's Lua state and debug record, which the library's delegates in
// 003_UniLua/src/UniLua name: the Lua VM itself is not among the game's files, so these are the
// bare types.
namespace UniLua
{
    public interface ILuaState
    {
    }

    public class LuaDebug
    {
    }
}
