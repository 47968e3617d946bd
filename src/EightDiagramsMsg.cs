using UnityEngine;

/// <summary>
/// The message side of the eight diagrams treasure window: it takes the server's eight-diagrams
/// messages while the window is open and the gift pictures as they finish downloading.
/// </summary>
public class EightDiagramsMsg : MonoBehaviour
{
	public UILabel mMsgLab;

	/// <summary>The last message from the server.</summary>
	public string mMsg;
	/// <summary>The last gift picture the window was told is downloaded.</summary>
	public string mLastIconUrl;

	public void SendMsg(string msg)
	{
		mMsg = msg;
		if (mMsgLab != null)
		{
			mMsgLab.text = msg;
		}
	}

	public void UpdateBgLoadDiaGifts(string url)
	{
		mLastIconUrl = url;
	}
}
