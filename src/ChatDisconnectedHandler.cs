/// <summary>
/// Parameterless callback with no return value, matching the connected handler's shape exactly.
/// </summary>
public delegate void ChatDisconnectedHandler();
