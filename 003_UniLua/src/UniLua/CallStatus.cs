namespace UniLua
{
	using System;
	

	/// <summary>
	/// The values are distinct bits so they can be combined. Check membership with a bitwise AND,
	/// not with equality.
	/// </summary>
	[Flags]
	public enum CallStatus
	{
		CIST_NONE       = 0,
		CIST_LUA        = (1 << 0), /* call is running a Lua function */
		CIST_HOOKED     = (1 << 1), /* call is running a debug hook */
		CIST_REENTRY    = (1 << 2), /* call is running on same invocation of C_CALL */
		CIST_YIELDED    = (1 << 3), /* call yielded */
		CIST_YPCALL     = (1 << 4), /* call is a yieldable protected call */
		/// <summary>
		/// This has no comment, unlike the other flags. Its bit is 32, so it never overlaps the
		/// others.
		/// </summary>
		CIST_STAT       = (1 << 5),
		CIST_TAIL       = (1 << 6), /* call was tail called */
	}

}
