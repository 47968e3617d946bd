using System.Collections;

namespace InterMsg
{
	/// <summary>
	/// A character seen by the client: its id and kind, name and look, and what it wears.
	/// </summary>
	public class InterGhost
	{
		public uint mID;
		/// <summary>The kind of object (a boss is 502).</summary>
		public int mType;
		public string mName;
		public int mNameColor;
		public int mLevel;
		public int mRebornLevel;
		public int yuanshenlevel;
		/// <summary>Combat power.</summary>
		public int mAllce;
		public int mGhostJob;
		/// <summary>200 male, 201 female.</summary>
		public int mGhostGender;
		public int mGemStone;
		public int mUpgradeCount;
		public int mVip;
		/// <summary>Worn items (InterItem) keyed by their equip position.</summary>
		public Hashtable mInfoItems = new Hashtable();
		/// <summary>Mount information of the character.</summary>
		public Hashtable mInfoMounts = new Hashtable();
	}
}
