/// <summary>
/// A server address; written as "host:port".
/// </summary>
public class IpAddr
{
	public string Ip;
	public int Port;

	public override string ToString()
	{
		return Ip + ":" + Port;
	}
}
