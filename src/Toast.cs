using UnityEngine;

/// <summary>
/// The NPC talk window opened by talk window 3: the NPC's text and the NPC's id.
/// </summary>
public class Toast : MonoBehaviour
{
	public UILabel mMsgLabel;

	public string mMsg;
	public uint mSrcID;

	public void setData(string msg, uint srcid)
	{
		mMsg = msg;
		mSrcID = srcid;
		if (mMsgLabel != null)
		{
			mMsgLabel.text = msg;
		}
	}
}
