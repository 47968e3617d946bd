using UnityEngine;

/// <summary>
/// 活动提示 (HDTS): the notice that pops up for a server message tagged "&lt;HDTS&gt;". It is made
/// almost invisibly small and grows to full size when given its text.
/// </summary>
public class HDTS : MonoBehaviour
{
	public UIMsgReceive mUIMsg;
	public XmlDataParse _Xml;
	public LevelUpHDTSSound _LevelUpHDTSSound;

	public UILabel mMsgLab;

	public string mMsg = string.Empty;
	/// <summary>The seed of the message, -1 when it had none.</summary>
	public int mSeed = -1;

	public void SetDate(string msg, int seed)
	{
		mMsg = msg;
		mSeed = seed;
		if (mMsgLab != null)
		{
			mMsgLab.text = msg;
		}
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "time", 0.3f));
	}
}
