/// <summary>
/// Parameterless callback with no return value, so it carries no connection details.
/// </summary>
public delegate void ChatConnectedHandler();
