using System.Collections.Generic;

namespace InterMsg.Client
{
	/// <summary>
	/// The map the main character is on, as the client knows it: its id and the characters in it.
	/// The UI locks the ghost tables while it reads them.
	/// </summary>
	public class InterMap
	{
		public string mMap_ID = string.Empty;
		/// <summary>The name shown to the player.</summary>
		public string mMap_Name = string.Empty;
		/// <summary>Characters in sight, keyed by the string form of their id.</summary>
		public Dictionary<string, InterGhost> mGhosts = new Dictionary<string, InterGhost>();
		/// <summary>Players whose full description was asked for (InfoPlayer), keyed by id.</summary>
		public Dictionary<uint, InterGhost> mMiniGhosts = new Dictionary<uint, InterGhost>();
	}
}
