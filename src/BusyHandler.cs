/// <summary>
/// Callback signature that receives one CommunicationPacket and returns nothing to its caller.
/// </summary>
public delegate void BusyHandler(CommunicationPacket packet);
