using System;
using System.Collections.Generic;

/// <summary>
/// Start-up settings of the login side: the addresses of the login service that the UC session
/// check tries in turn.
/// </summary>
public class Initializer
{
	/// <summary>
	/// The login service's addresses as "host:port". When empty, the host and port of
	/// config.server are used.
	/// </summary>
	public static List<string> mLoginHosts = new List<string>();

	private static Initializer mInstance;

	public static Initializer GetInstance()
	{
		if (mInstance == null)
		{
			mInstance = new Initializer();
		}
		return mInstance;
	}

	/// <summary>A new array of the login service's addresses, in the order of the setting.</summary>
	public IpAddr[] GetAllIps()
	{
		List<string> hosts = new List<string>(mLoginHosts);
		if (hosts.Count == 0)
		{
			Uri server = new Uri(config.server);
			hosts.Add(server.Host + ":" + server.Port);
		}
		IpAddr[] ips = new IpAddr[hosts.Count];
		for (int i = 0; i < hosts.Count; i++)
		{
			ips[i] = new IpAddr();
			ips[i].Ip = hosts[i];
		}
		return ips;
	}
}
