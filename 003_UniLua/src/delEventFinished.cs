/// <summary>
/// Called once when an event handed to a combat object has been carried out.
/// </summary>
public delegate void delEventFinished();
