using UnityEngine;

/// <summary>
/// One attachment of a mail: its icon, name and count. EmailController clones it for each item.
/// </summary>
public class RewardItem : MonoBehaviour
{
	public UILabel mNameLab;
	public UILabel mNumLab;

	/// <summary>Icon path of the item; empty until its description is known.</summary>
	public string mUrl;
	public string mDesp;
	/// <summary>Name of the item; empty until its description is known.</summary>
	public string mName;
	public string mNum;
	public int mTypeID;

	public void SetData(string url, string desp, string name, string num, int typeID)
	{
		mUrl = url;
		mDesp = desp;
		mName = name;
		mNum = num;
		mTypeID = typeID;
		if (mNameLab != null)
		{
			mNameLab.text = name;
		}
		if (mNumLab != null)
		{
			mNumLab.text = num;
		}
	}
}
