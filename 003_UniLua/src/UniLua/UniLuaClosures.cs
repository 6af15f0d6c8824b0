/*
 * Separates Lua closures from C# closures and gives C# functions their signature, which takes the
 * state and returns an int.
 */
namespace UniLua{
	public enum ClosureType { LUA, CSHARP }

	public delegate int CSharpFunctionDelegate( ILuaState state );
}
