namespace UniLua
{
	/// <summary>
	/// Both methods return -1 at end of input, so callers must treat -1 as end of input and not as
	/// a byte.
	/// </summary>
	public interface ILoadInfo
	{
		// http://msdn.microsoft.com/en-us/library/system.io.binaryreader.read%28v=vs.110%29.aspx
		// if no char read, return -1
		int ReadByte();

		/// <summary>
		/// Returns the next byte without consuming it, so that a following ReadByte returns the
		/// same byte.
		/// </summary>
		int PeekByte();
	}
}
