/// <summary>
/// Carried by the game's delegates; holds nothing yet.
/// </summary>
public class CommunicationPacket {
}
