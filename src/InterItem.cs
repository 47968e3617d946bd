namespace InterMsg
{
	/// <summary>
	/// An item a character carries or wears: its item type (the key of the client's item table)
	/// and the position it sits in.
	/// </summary>
	public class InterItem
	{
		/// <summary>Equip positions of the worn parts that are drawn on a character.</summary>
		public static class ItemType
		{
			public const int WEAPON = 0;
			public const int CLOTH = 1;
			public const int HAT = 2;
			public const int WING = 3;
		}

		public int mTypeID;
		public int mPosition;
	}
}
