namespace InterSource
{
	/// <summary>
	/// Where the client's data lives: MAINURL is the resource root that files are fetched from
	/// and SavePath the local folder that caches them. Both are set once when the UI starts.
	/// </summary>
	public class StaticData
	{
		public static string MAINURL;
		public static string SavePath;

		/// <summary>
		/// Called when the map's loads are dropped. MAINURL and SavePath are settings made at
		/// start and stay as they are, so later downloads still find their root.
		/// </summary>
		public static void ClearAll()
		{
		}
	}
}
