using UnityEngine;

/// <summary>
/// The blackboard panel showing the server's board text.
/// </summary>
public class ZYZ : MonoBehaviour
{
	public UILabel mMsgLabel;

	public string mMsg;

	public void setData(string msg)
	{
		mMsg = msg;
		if (mMsgLabel != null)
		{
			mMsgLabel.text = msg;
		}
	}
}
