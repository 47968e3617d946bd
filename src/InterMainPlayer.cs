namespace InterMsg.Client
{
	/// <summary>
	/// The character the player plays: a ghost with what only its owner is told.
	/// </summary>
	public class InterMainPlayer : InterGhost
	{
		/// <summary>Server time at log-on, in Unix seconds.</summary>
		public int mLoadtime;
		/// <summary>100, 101 or 102.</summary>
		public int mJob;
		public string mGuildName = string.Empty;
		/// <summary>Name of the player being traded with; empty when not trading.</summary>
		public string mTradeTarget = string.Empty;
		public int mExp;
		/// <summary>Experience needed for the next level.</summary>
		public int mMaxExp;
		/// <summary>The tile the character stands on.</summary>
		public int mPosX;
		public int mPosY;
	}
}
