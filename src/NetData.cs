namespace InterSource
{
	/// <summary>
	/// A finished download: the UpdateMsgType value that asked for it and the url it came from,
	/// so the right panel can pick up the new picture.
	/// </summary>
	public class NetData
	{
		public int type;
		public string url;
	}
}
