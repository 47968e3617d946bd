/// <summary>
/// A game server offered on the login screen.
/// </summary>
public class ServerData
{
}
