namespace InterMsg.Client
{
	/// <summary>
	/// The description of an item type from the server's item table: its name, its icon and the
	/// picture drawn on a character wearing it.
	/// </summary>
	public class ItemDesp
	{
		public string mName = string.Empty;
		public int mIconID;
		public int mInnerID;
	}
}
