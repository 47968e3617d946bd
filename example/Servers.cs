using GameServer;

/// <summary>
/// Starts the stand-in servers on 127.0.0.1 and points the game's server settings at them; other
/// login service addresses given come first in the login list.
/// </summary>
public static class Servers
{
	public static StandIn Current;

	public static StandIn Start(params string[] loginHosts)
	{
		if (Current != null) Current.Dispose();
		Current = StandIn.Start();
		config.server = Current.WebUrl + "game_login2.php";
		config.serverIP = "127.0.0.1";
		config.serverPort = Current.GamePort;
		config.serverRes = Current.ResUrl;
		Initializer.mLoginHosts.Clear();
		Initializer.mLoginHosts.AddRange(loginHosts);
		Initializer.mLoginHosts.Add(Current.WebHost);
		return Current;
	}
}
