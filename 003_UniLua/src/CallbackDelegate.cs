/// <summary>
/// A callback handed the data it was registered with (or the progress of an event logic).
/// </summary>
public delegate void CallbackDelegate(object _Data);
