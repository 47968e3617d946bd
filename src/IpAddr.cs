/// <summary>
/// An address of the login service, "host:port" as a URL carries it.
/// </summary>
public class IpAddr
{
	/// <summary>"host:port"; a URL that contains it was sent to this address.</summary>
	public string Ip;

	public override string ToString()
	{
		return Ip;
	}
}
