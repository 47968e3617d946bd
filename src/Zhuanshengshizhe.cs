using UnityEngine;

/// <summary>
/// The rebirth NPC's window, filled from the dialog the NPC talk parser holds.
/// </summary>
public class Zhuanshengshizhe : MonoBehaviour
{
	public UILabel mMsgLabel;

	/// <summary>The parser holding the NPC's dialog; null when none was given.</summary>
	public XmlDataParse mXmlDataParse;
	/// <summary>The NPC's dialog text.</summary>
	public string mMessage;
	/// <summary>The last item texture the window was told is downloaded.</summary>
	public string mLastIconUrl;

	public void setMessage(XmlDataParse xml)
	{
		mXmlDataParse = xml;
		if (xml != null)
		{
			mMessage = xml.mDialogHtml;
			if (mMsgLabel != null)
			{
				mMsgLabel.text = mMessage;
			}
		}
	}

	public void SetItemTexture(string url)
	{
		mLastIconUrl = url;
	}
}
