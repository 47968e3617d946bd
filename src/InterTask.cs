namespace InterMsg
{
	/// <summary>
	/// A task as the server sends it: id, name, state, short description and four parameters.
	/// </summary>
	public class InterTask
	{
		public int mTaskID;
		public string mName;
		public int mState;
		public string mShortDesp;
		public int mParam_1;
		public int mParam_2;
		public int mParam_3;
		public int mParam_4;
	}
}
