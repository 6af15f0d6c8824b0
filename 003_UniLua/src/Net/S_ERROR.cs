namespace Net
{
    /// <summary>
    /// The error code of a server message; 0 is none.
    /// </summary>
    public enum S_ERROR : ushort
    {
        NoneError = 0,
    }
}
